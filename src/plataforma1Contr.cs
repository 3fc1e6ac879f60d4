/*
 * Sets the emission color on the child cubes Cube_001 through Cube_008, which must all exist.
 */
using UnityEngine;  

public class plataforma1Contr : plataformaContr {

	public override void cambiarColor(Color pColor){
		for (int i = 1; i < 9; i++) {
			GameObject Cube = transform.Find ("Cube_00"+i).gameObject;
			Cube.GetComponent<Renderer>().material.SetColor("_EmissionColor",pColor);
		}
	}
}
