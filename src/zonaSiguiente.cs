/*
 * When the Player enters, notifies the Administrador, then destroys itself so it fires once.
 */
using UnityEngine;

public class zonaSiguiente : MonoBehaviour {

	void OnTriggerEnter(Collider other) {
		if(other.tag != "Player")
			return;
		GameObject.Find("Administrador").GetComponent<Administrador>().eventoJuegoZonaSiguiente();

		Destroy(gameObject);

	}
}
