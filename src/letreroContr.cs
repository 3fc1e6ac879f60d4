/*
 * Fades a TextMesh in from black to its set color at start, and on eliminar fades it back to black
 * and destroys the object; both fades change the color field, which Update copies to the TextMesh
 * each frame.
 */
using UnityEngine;
using System.Collections;

public class letreroContr : MonoBehaviour {
	public Color color;
	private Coroutine encendido;
	void Start () {
		encendido = StartCoroutine(prenderLuz());
	}
	
	void Update () {
		cambiarColor();
	}

	public void cambiarColor(){
		GetComponent<TextMesh>().color = color;
	}

	public void eliminar(){
		// The fade-in stops first, so only the fade-out changes the color.
		StopCoroutine(encendido);
		StartCoroutine(desvanecer());
	}



	IEnumerator prenderLuz() {
		float l = 40;
		int i = 0;
		// Each of 40 steps, 0.05 s apart, adds a fortieth: red 0.8 rises 0.02 a step, reaching 0.8
		// after about 2 s.
		float rIni = color.r/l;
		float gIni = color.g/l;
		float bIni = color.b/l;
		color = Color.black;
		while(i<l){
		color = new Color(color.r + rIni,color.g + gIni,color.b + bIni);
		i++;
		yield return new WaitForSeconds(0.05f);
		}


	}
	IEnumerator desvanecer() {
		float l = 40;
		int i = 0;
		float rIni = color.r/l;
		float gIni = color.g/l;
		float bIni = color.b/l;
		while(i<l){
				color = new Color(color.r - rIni,color.g - gIni,color.b - bIni);
				i++;
				yield return new WaitForSeconds(0.05f);
		}
		Destroy(gameObject);


	}



}
