/*
 * Shows a countdown in a UI Text, one number per second, then "go!!!" for a second, then hides its
 * GameObject.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class hud07Contr : MonoBehaviour {
	public Text texto;

	public void activarCuentaRegresiva(int pDuracion){
		gameObject.SetActive (true);	
		StartCoroutine(activarCuentaRegresivaRutina(pDuracion));
	}

	IEnumerator activarCuentaRegresivaRutina(int pDuracion){
		// With 3 this shows 3, 2, 1. Zero or less goes straight to "go!!!".
		while (pDuracion > 0) {
			texto.text = pDuracion+"";
			yield return new WaitForSeconds (1);
			pDuracion -= 1;
		}

		texto.text = "go!!!";
		yield return new WaitForSeconds (1);

		gameObject.SetActive (false);	
	}
}
