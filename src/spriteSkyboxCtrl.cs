/*
 * Starts at the camera target, then each physics step puts the background's first child at x and y
 * zero and the target's z.
 */
using UnityEngine;

public class spriteSkyboxCtrl : MonoBehaviour {
	
	public Transform camTarget;
	public GameObject fondo;
	// Use this for initialization
	void Start () {
		transform.position = camTarget.transform.position;
	}
	
	void FixedUpdate () {

		Transform hijo = fondo.transform.GetChild(0); 
		hijo.position = new Vector3(0,0,camTarget.position.z);
	}
}
