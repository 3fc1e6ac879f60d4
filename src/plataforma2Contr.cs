/*
 * Runs a platform whose strength cycles SUAVE, MEDIO, FUERTE every half second. The strength is
 * shown by lighting one, two or three pairs of arrow children. activarPlataforma must run first:
 * it caches children 7 to 12 as the arrows, picks a random starting strength and starts the cycle.
 * darPotenciaActivacion ends the cycle, recolors the platform and returns the strength held at
 * that moment.
 */
using UnityEngine;
using System.Collections;

public class plataforma2Contr : plataformaContr {
	public enum Potencia {SUAVE,MEDIO,FUERTE};
	GameObject flecha1,flecha2,flecha3, flechaA,flechaB,flechaC;
	Potencia potencia;
	bool activa=false;

	public void activarPlataforma(){
		flecha1 = transform.GetChild (7).gameObject;
		flecha2 = transform.GetChild (8).gameObject;
		flecha3 = transform.GetChild (9).gameObject;
		flechaA = transform.GetChild (10).gameObject;
		flechaB = transform.GetChild (11).gameObject;
		flechaC = transform.GetChild (12).gameObject;

		activa = true;
		// The integer Random.Range excludes its maximum, so the values 0 to 2 map onto the three
		// strengths.
		cambiarPotencia ((Potencia)Random.Range (0, 3));  
		StartCoroutine (cambioCiclicoPotencia ());
	}

	public Potencia darPotencia(){
		return potencia;
	}

	public void cambiarPotencia(Potencia pPotencia){
		potencia = pPotencia;
		actualizarPotenciaVisualmente ();
	}

	public Potencia darPotenciaActivacion(){
		activa = false;
		// SUAVE only recolors. MEDIO and FUERTE also move the platform and its direct children to
		// the Efectos layer.
		if (potencia == Potencia.SUAVE)
			cambiarColor (new Color(49f/255f,9f/255f,9f/255f));
		else if (potencia == Potencia.MEDIO) {
			cambiarCapa ("Efectos");
			cambiarColor (new Color(250f/255f,190f/255f,40f/255f));
		}
		else {
			cambiarCapa ("Efectos");
			cambiarColor (new Color(49f/255f,9f/255f,9f/255f));
		}
		return potencia;
	}

	public void avanzarPotencia(){
		switch (potencia) {
		case Potencia.SUAVE:	
			cambiarPotencia (Potencia.MEDIO);
			break;
		case Potencia.MEDIO:	
			cambiarPotencia (Potencia.FUERTE);
			break;
		case Potencia.FUERTE:	
			cambiarPotencia (Potencia.SUAVE);
			break;
		}
	}

	public void activarDesactivarPlataforma(bool pActivar){
		activa = pActivar;
	}

	/// <summary>
	/// flecha1 and flechaA stay lit in every state. The arrow fields stay null until
	/// activarPlataforma runs.
	/// </summary>
	public void actualizarPotenciaVisualmente(){
		switch (potencia) {
		case Potencia.SUAVE:	
			flecha1.SetActive (true);
			flecha2.SetActive (false);
			flecha3.SetActive (false);
			flechaA.SetActive (true);
			flechaB.SetActive (false);
			flechaC.SetActive (false);
			break;
		case Potencia.MEDIO:	
			flecha1.SetActive (true);
			flecha2.SetActive (true);
			flecha3.SetActive (false);
			flechaA.SetActive (true);
			flechaB.SetActive (true);
			flechaC.SetActive (false);
			break;
		case Potencia.FUERTE:	
			flecha1.SetActive (true);
			flecha2.SetActive (true);
			flecha3.SetActive (true);
			flechaA.SetActive (true);
			flechaB.SetActive (true);
			flechaC.SetActive (true);
			break;
		}
	}

	public void cambiarCapa(string pCapaNombre){
		LayerMask layerMask = LayerMask.NameToLayer(pCapaNombre);
		gameObject.layer = layerMask;
		for (int i = 0; i < transform.childCount; i++) {
			transform.GetChild (i).gameObject.layer = layerMask;
		}
	}

	IEnumerator cambioCiclicoPotencia(){
		// activa is read after each half-second wait, so clearing it stops the cycle without
		// another advance. Setting it true later does not restart a loop that has ended.
		while (activa) {
			avanzarPotencia ();
			yield return new WaitForSeconds (0.5f);
		}
	}

	public override void cambiarColor(Color pColor){
		// Colors linea1 to linea4. linea1 must also carry a Light, whose color is set to match.
		for (int i = 1; i < 5; i++) {
			GameObject linea = transform.Find ("linea"+i).gameObject;
			linea.GetComponent<Renderer> ().material.SetColor("_EmissionColor",pColor);
			if (i == 1) {
				Light luz = linea.GetComponent<Light> ();
				luz.color = pColor;
			}
		}
	}
}
