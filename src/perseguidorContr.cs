/*
 * Copies a target's position each frame from seguirObjetivo until pararSeguirObjeto; a destroyed
 * target compares equal to null in Unity, so following stops.
 */
using UnityEngine;

public class perseguidorContr : MonoBehaviour {

	private bool siguiendo;
	private Transform objetivo;
	// Use this for initialization
	void Start () {
		siguiendo = false;
		objetivo = null;
	}

	void Update () {
		if(siguiendo && objetivo != null){
		transform.position = objetivo.position;
		}
	}


	public void seguirObjetivo(Transform pObjetivo){
		objetivo = pObjetivo;
		siguiendo = true;
	}

	public void pararSeguirObjeto(){
		siguiendo = false;
		objetivo = null;
	}
}
