/*
 * Returns a coin to its CreadorObjetos when its life timer ends or when devolverMoneda is called;
 * asignarCreador must run first.
 */
using UnityEngine;
using System.Collections;

public class monedaContr : MonoBehaviour {
	
	private CreadorObjetos creador;
	private float tiempoVida;
	private Coroutine cuentaRegresivaActual;

	public void asignarCreador(CreadorObjetos pCreador){
		creador = pCreador;

	}

	public void cuentaRegresiva(float pTiempo){
		tiempoVida = pTiempo;
		cuentaRegresivaActual = StartCoroutine(cuentaRegresivaRutina());
	}
	private IEnumerator cuentaRegresivaRutina(){
		yield return new WaitForSeconds(tiempoVida);
		creador.devolverMoneda(gameObject);
	}
	
	public void devolverMoneda(){
		// Stopping the timer first keeps it from returning the same coin twice.
		StopCoroutine(cuentaRegresivaActual);
		creador.devolverMoneda(gameObject);
	}
}
