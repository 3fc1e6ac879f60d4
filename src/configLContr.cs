using UnityEngine;

public class configLContr : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Spins 0.3 degrees per frame around z, so speed follows frame rate.
        transform.Rotate(0, 0, 0.3f);
    }
}
