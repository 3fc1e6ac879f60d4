/*
 * Clicking this object's collider passes 0 to the Administrador's cambiarEsfera.
 */
using UnityEngine;

public class xphere : MonoBehaviour {

	void OnMouseDown(){
	
		GameObject.Find("Administrador").GetComponent<Administrador>().cambiarEsfera(0);
	
	}
}
