/*
 * When the Player enters, a zone with inicio false destroys itself.
 */
using UnityEngine;

public class zonaVerde : MonoBehaviour {

	public bool inicio = true;
	void OnTriggerEnter(Collider other) {
		if(other.tag != "Player")
			return;

		if(inicio){

		}else
			Destroy(gameObject);
	}
}
