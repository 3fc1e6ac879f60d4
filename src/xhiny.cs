/*
 * Clicking this object's collider passes 2 to the Administrador's cambiarEsfera.
 */
using UnityEngine;

public class xhiny : MonoBehaviour {

	void OnMouseDown(){
		
		GameObject.Find("Administrador").GetComponent<Administrador>().cambiarEsfera(2);
		
	}
}
