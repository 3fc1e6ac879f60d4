/*
 * Drives a power button. inicializarPoder picks the icon sprite and enables the power for three
 * sphere types. activarEnfriamientoPoder plays the cooldown animation while child 2's Text counts
 * down whole seconds, then re-enables the power.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI ;

public class poderContr : MonoBehaviour {


	private Animator animator;
	/*indica si el poder está habilitado*/
	private bool habilitado;
	/*indica si el poder se introdujo al enfriamiento*/
	private bool enfriamiento;
	/*indica el tiempo de duración que tiene una vez usado*/
	
	private float tiempoEnfriamiento;
	
	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator>();
	}
	public void cambiarHabilitado(bool pHabilitado){
		habilitado = pHabilitado;
	}		
	
	public bool darHabilitado(){
		return habilitado;
	}

	/// <summary>
	/// Child 0 must hold the icon Image; any type other than the three listed hides it and disables
	/// the power.
	/// </summary>
	public void inicializarPoder(CreadorObjetos.TipoEsfera pTipo, float pEnfriamiento){
		GameObject icono = transform.GetChild(0).gameObject;
		Image imagen = icono.GetComponent<Image>();
		tiempoEnfriamiento = pEnfriamiento;
		switch(pTipo){
		case CreadorObjetos.TipoEsfera.SLIMAX:
			icono.SetActive(true);
			imagen.sprite = Resources.Load<Sprite>("sprites/poderes/slimax");
			habilitado = true;
			break;
		case CreadorObjetos.TipoEsfera.XHINY:
			icono.SetActive(true);
			imagen.sprite = Resources.Load<Sprite>("sprites/poderes/xhiny");
			habilitado = true;
			break;
		case CreadorObjetos.TipoEsfera.XTONE:
			icono.SetActive(true);
			imagen.sprite = Resources.Load<Sprite>("sprites/poderes/xtone");
			habilitado = true;
			break;
		default:
			icono.SetActive(false);
			habilitado = false;
			break;
		}
	}
	

	public void activarEnfriamientoPoder(){
		StartCoroutine(enfriamientoRutina(tiempoEnfriamiento));
	}





	IEnumerator enfriamientoRutina(float pDuracion) {
		enfriamiento = true;
		animator.SetTrigger("activado");
		// Stretches the animation over the cooldown: 5 s gives speed 0.2, so a 1 s clip lasts 5 s.
		animator.speed = 1/tiempoEnfriamiento;
		int i=0;
		Text texto = transform.GetChild(2).GetComponent<Text>();
		texto.text = pDuracion+"";
		while(i<pDuracion){
			// Real-time waits ignore Time.timeScale; for 5 the label reads 5, 4, 3, 2, 1, 0.
			yield return new WaitForSecondsRealtime(1f);
			i++;
			texto.text = (pDuracion-i)+"";
		}
		animator.speed = 1;
		enfriamiento = false;
		habilitado = true;
	}






}
