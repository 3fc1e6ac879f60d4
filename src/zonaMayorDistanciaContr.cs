/*
 * Tells the Administrador when the Player enters this trigger, and lets callers set the zone's
 * TextMesh label.
 */
using UnityEngine;

public class zonaMayorDistanciaContr : MonoBehaviour {

	public TextMesh texto;

	void OnTriggerEnter(Collider other) {
		if(other.tag != "Player")
			return;
		GameObject.Find("Administrador").GetComponent<Administrador>().eventoJuegoZonaMayorDistanciaAlcanzada();
	
	}

	public void cambiarTexto(string pTexto){
		texto.text = pTexto;
	}

}
