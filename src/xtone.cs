/*
 * Clicking this object's collider passes 3 to the Administrador's cambiarEsfera.
 */
using UnityEngine;

public class xtone : MonoBehaviour {
	
	void OnMouseDown(){
		
		GameObject.Find("Administrador").GetComponent<Administrador>().cambiarEsfera(3);
		
	}
}
