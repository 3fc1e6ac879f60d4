/*
 * Keeps an integer score and shows it in this object's Text, either at once or counted one point
 * at a time over a given time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class puntajeContr : MonoBehaviour {
	private int puntaje;


	// Use this for initialization
	void Start () {
		puntaje = 0;

	}

	public int darPuntaje(){
		return puntaje;
	}
	public void cambiarPuntaje(int pPuntaje){
		puntaje = pPuntaje;
		GetComponent<Text>().text = pPuntaje+"";
	}
	public void actualizarPuntaje(int pPuntaje){
		puntaje = pPuntaje;
		GetComponent<Text>().text = pPuntaje+"";
	}
	public void reiniciarPuntaje(){
		actualizarPuntaje(0);
	}

	public void cambiarPuntajeProgresivamenteObjetivo(int pPuntajeObjetivo, float pTiempo){
		// The stored score jumps to the target at once while only the text animates: from 10 to 15
		// over 1 s gives five +1 steps 0.2 s apart.
		int pCambioPuntaje = pPuntajeObjetivo-puntaje;
		puntaje = pPuntajeObjetivo;
		StartCoroutine(cambiarPuntajeProgresivamenteRutina(pCambioPuntaje, pTiempo));

	}
	public void cambiarPuntajeProgresivamente(int pCambioPuntaje, float pTiempo){
		
		StartCoroutine(cambiarPuntajeProgresivamenteRutina(pCambioPuntaje, pTiempo));
		
	}
	
	IEnumerator cambiarPuntajeProgresivamenteRutina(int pCambioPuntaje, float pTiempo){
		
		int pasos = Mathf.Abs(pCambioPuntaje);
		float tiempo = pTiempo/pasos;
		int i =0;
		int ctrl = 1;
		if(pCambioPuntaje<0)
			ctrl*=-1;
		Text texto = GetComponent<Text>();
		int aux;
		while(i<pasos){
			// The text must hold an integer; each step reads it back, so overlapping animations
			// add up, and a zero change runs no steps.
			aux = int.Parse(texto.text);
			aux += ctrl;
			texto.text =aux+"";
			i++;
			yield return new WaitForSecondsRealtime(tiempo);
		}
		
		
	}
}
