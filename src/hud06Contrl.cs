/*
 * Shows a timed HUD message. Each show method turns on one of three icon objects and turns off the
 * other two. It then writes the main and secondary texts and starts a timer that deactivates this
 * whole GameObject after 5 seconds. Nothing here reactivates the object, so it must be active
 * before a show call, since Unity does not start coroutines on an inactive GameObject.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI ;


public class hud06Contrl : MonoBehaviour {

		//variables principales
		public Text TextoPrincipal;
		public Text TextoSecundario;
		public GameObject ImagenAlerta;
		public GameObject ImagenInformacion;
		public GameObject ImagenMision;

		public enum TipoMensaje{
			ALERTA,
			INFORMACION,
			MISION
		}

		public void mostrarAlerta(string pMensajePrincipal, string pMensajeSecundario){
			ImagenAlerta.SetActive(true);
			ImagenInformacion.SetActive(false);
			ImagenMision.SetActive(false);
			TextoPrincipal.text = pMensajePrincipal;
			TextoSecundario.text = pMensajeSecundario;
			StartCoroutine(ocultarMensaje());
		}

		public void mostrarInformacion(string pMensajePrincipal, string pMensajeSecundario){
			ImagenInformacion.SetActive(true);
			ImagenAlerta.SetActive(false);
			ImagenMision.SetActive(false);
			TextoPrincipal.text = pMensajePrincipal;
			TextoSecundario.text = pMensajeSecundario;
			StartCoroutine(ocultarMensaje());
		}

		public void mostrarMision(string pMensajePrincipal, string pMensajeSecundario){
			ImagenMision.SetActive(true);
			ImagenAlerta.SetActive(false);
			ImagenInformacion.SetActive(false);
			TextoPrincipal.text = pMensajePrincipal;
			TextoSecundario.text = pMensajeSecundario;
			StartCoroutine(ocultarMensaje());
		}

		//contador para esconder el mensaje
		IEnumerator ocultarMensaje(){
			// Earlier timers keep running, so an older one can hide a newer message early;
			// deactivation ends all pending timers.
			yield return new WaitForSeconds(5f);
			gameObject.SetActive(false);
		}
}
