using UnityEngine;

public class configSContr : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Turns the opposite way to configLContr at the same per-frame rate.
        transform.Rotate(0,0,-0.3f);
	}
}
