/*
 * Moves a trigger barrier 1500 units ahead along z each time the player passes it, raising a
 * difficulty counter. It tells Administrador whether the barrier lay beyond the best distance.
 * inicializarZona must run first to reset the counter, position and label.
 */
using UnityEngine;

public class zonaDificultadContr : MonoBehaviour {

	public TextMesh textoBarrera;

	private byte dificultadActual;

	private int maxDistance;

	public void inicializarZona(int pMaxDistance){

		dificultadActual=0;

		transform.position=new Vector3(0,0,1500);

		maxDistance = pMaxDistance;


		if (pMaxDistance >= 1500) {
			actualizarTexto("GRAVITATIONAL FIELD TRANSITION");
		}else{
			
			actualizarTexto("COSMOLOGICAL HORIZON");
		}
	}

	void OnTriggerEnter(Collider other){


		if (other.tag != "Player")
			return;

		Administrador aux = GameObject.Find ("Administrador").GetComponent<Administrador> ();

		// The first pass jumps from 0 to 4, and later passes add one: 4, 5, 6.
		if (dificultadActual == 0)
			dificultadActual = 4;
		else
			dificultadActual++;

		// Checked before the move, so this uses the barrier just crossed; the label below uses its
		// new place.
		if (transform.position.z > maxDistance) {

			aux.eventoJuegoNuevaZonaDificultad((Planificador.Dificultad)dificultadActual);

		} else {
			aux.eventoJuegoZonaDificultad();
			aux.eventoJuegoActivarBarraMisiones();
		}


		transform.position+=new Vector3(0,0,1500);


		if (transform.position.z <= maxDistance) {

			actualizarTexto("GRAVITATIONAL FIELD TRANSITION");

		}else{

			actualizarTexto("COSMOLOGICAL HORIZON");
		}
	}
	

	public void actualizarTexto(string pTexto){

		textoBarrera.text = pTexto;
	}

}
