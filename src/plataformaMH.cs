/*
 * Moves a platform endlessly between two points and can draw a rail under its path. Callers set
 * puntoA, puntoB and velocidad before mover. The first leg runs from puntoB to puntoA. pintarRiel
 * creates the "prefab.Riel" resource and eliminarRiel destroys that instance.
 */
using UnityEngine;
using System.Collections;

public class plataformaMH : MonoBehaviour {  
	/// <summary>
	/// These values are leg durations in seconds, so RAPIDO, the smallest, is the fastest.
	/// </summary>
	public static float LENTO=4f, MEDIO=3f, RAPIDO=2f;

	Vector3 puntoA, puntoB;
	float velocidad;
	GameObject riel;
    
	public void cambiarPuntoA(Vector3 pPuntoA){
		puntoA = pPuntoA;
	}

	public void cambiarPuntoB(Vector3 pPuntoB){
		puntoB = pPuntoB;
	}

	public void cambiarVelocidad(float pVelocidad){
		velocidad = pVelocidad;
	}

	public void pintarRiel(){
		riel = Instantiate(Resources.Load("prefab.Riel", typeof(GameObject))) as GameObject;
		riel.transform.position = Vector3.Lerp (puntoA, puntoB, 0.5f);
		riel.transform.position += Vector3.down*1;
		// The Y scale is half the X distance: points at x=0 and x=6 give 3. Only the X difference
		// counts.
		riel.transform.localScale = new Vector3 (0.5f, (puntoB.x - puntoA.x) * 0.5f, 0.5f);
	}

	public void mover(){
		StartCoroutine(start());
	}

	IEnumerator start () {  
		while (true) {
			yield return StartCoroutine(moverse(puntoB,puntoA,velocidad));
			yield return StartCoroutine(moverse(puntoA,puntoB,velocidad));
		}
	}
  
	IEnumerator moverse(Vector3 posInicial, Vector3 posFinal, float tiempo){
		float i = 0f;
		float rate = 1f/tiempo;

		// Lerp clamps i, so overshooting 1 on the last frame still ends exactly on posFinal.
		while (i < 1.0f) {
			i += Time.deltaTime * rate;
			transform.position = Vector3.Lerp(posInicial,posFinal,i);
			yield return null;
		}
	}
        
	public void eliminarRiel(){
		Destroy (riel.gameObject);
	}
}  
