/*
 * Sets the emission color of the two child objects linea1 and linea2, both of which must exist.
 */
using UnityEngine;  

public class plataforma3Contr : plataformaContr {

	public override void cambiarColor(Color pColor){
			GameObject linea1 = transform.Find ("linea1").gameObject;
			GameObject linea2 = transform.Find ("linea2").gameObject;
			linea1.GetComponent<Renderer>().material.SetColor("_EmissionColor",pColor);
			linea2.GetComponent<Renderer>().material.SetColor("_EmissionColor",pColor);
	}
}
