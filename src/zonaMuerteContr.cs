/*
 * Rides under the target at fixed height posicionY, default -20, so a falling Player hits it
 * anywhere and the Administrador is told it died.
 */
using UnityEngine;

public class zonaMuerteContr : MonoBehaviour {

	public Transform objetivo;
	public float posicionY = -20;
	// Update is called once per frame
	void Update () {
		transform.position = new Vector3(objetivo.position.x,posicionY,objetivo.position.z);
	
	}
	void OnTriggerEnter(Collider other) {
		if(other.tag != "Player")
			return;
		GameObject.Find("Administrador").GetComponent<Administrador>().eventoJuegoMuere();
	}
}
