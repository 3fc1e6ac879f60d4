/*
 * Counts up to ten coins on an Animator gauge while active, firing triggers moneda1 to moneda10,
 * and on the tenth calls the Administrador to build the wormhole.
 */
using UnityEngine;

public class medidorHipervelocidadContr : MonoBehaviour {
	private Animator animator;
	private int monedas;
	private bool activo;
	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator>();
	}

	public void desplegar(){
		animator.SetTrigger("desplegar");
		monedas = 0;
		activo = true;
}

	public void reiniciar(){
		if(activo){
		animator.SetTrigger("reiniciar");
		monedas =0;
		activo = false;
		for(int i=1;i<=10;i++){
			animator.ResetTrigger("moneda"+i);
		}
		}
}
	public void aumentarMoneda(){
		if(activo){
		if(monedas<10){
		monedas++;
		animator.SetTrigger("moneda"+monedas);
		if(monedas == 10)
		GameObject.Find("Administrador").GetComponent<Administrador>().eventoJuegoConstruirWormHole();
		}
		}
}
	public void  retroceso(){
		// Sets the count to 7 even when inactive, so the next aumentarMoneda fires moneda8.
		monedas = 7;
		animator.SetTrigger("retroceder");
}

}
