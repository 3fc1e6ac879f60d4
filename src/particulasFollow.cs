/*
 * While activo is true, snaps this object onto objetivo's position every frame.
 */
using UnityEngine;

public class particulasFollow : MonoBehaviour {
	public GameObject objetivo;
	public bool activo = false;
	void Update () {
		if(activo)
		transform.position = objetivo.transform.position;
	}
}
