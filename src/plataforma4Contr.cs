/*
 * Sets the emission color on the children "Plane.1" through "Plane.25" inclusive, and each of them
 * must exist.
 */
using UnityEngine;  

public class plataforma4Contr : plataformaContr {

	public override void cambiarColor(Color pColor){
		for (int i = 1; i <= 25; i++) {
			GameObject linea = transform.Find ("Plane."+i).gameObject;
			linea.GetComponent<Renderer>().material.SetColor("_EmissionColor",pColor);
		}
	}
}
