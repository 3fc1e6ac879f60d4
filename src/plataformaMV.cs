/*
 * Moves a platform endlessly between puntoA and puntoB, each leg taking velocidad seconds, with
 * the first leg going from puntoB. The points and the speed must be set before mover.
 */
using UnityEngine;
using System.Collections;

public class plataformaMV : MonoBehaviour {  
	public static float LENTO=4f, MEDIO=3f, RAPIDO=2f;

	Vector3 puntoA, puntoB;
	float velocidad;
    
	public void cambiarPuntoA(Vector3 pPuntoA){
		puntoA = pPuntoA;
	}

	public void cambiarPuntoB(Vector3 pPuntoB){
		puntoB = pPuntoB;
	}

	public void cambiarVelocidad(float pVelocidad){
		velocidad = pVelocidad;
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
        
		// With velocidad 2, rate is 0.5 and a leg lasts two seconds. Lerp clamps any overshoot of
		// i past 1.
		while (i < 1f) {
			i += Time.deltaTime * rate;
			transform.position = Vector3.Lerp(posInicial,posFinal,i);
			yield return null;
		}
	}
}  
