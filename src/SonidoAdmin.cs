/*
 * Plays background themes, effects and interface sounds by loading clips from Resources/sonidos
 * into a fixed set of AudioSources, and mutes or bends the pitch of the theme. Element 0 of
 * fuentes carries the theme, 1 and 2 share effects, and 3 plays interface sounds. The activo flag,
 * set by activar and desactivarSonido, gates the three category methods.
 */
using UnityEngine;
using System.Collections;

public class SonidoAdmin : MonoBehaviour {

	public AudioSource[] fuentes;

	/// <summary>
	/// pararReproduccionTema only mutes and leaves this flag as it is.
	/// </summary>
	private bool activo;
		
	void Start () {
		activo=true;
	}

	public bool darActivo(){
		return activo;
	}

	public void activar(){
		activo=true;
		
		fuentes [0].GetComponent<AudioSource> ().mute = false;
		
		fuentes[0].Play();
	}

	public void desactivarSonido(){
		activo=false;
		
		if(fuentes [0].GetComponent<AudioSource> ().isPlaying)
			fuentes [0].GetComponent<AudioSource> ().Stop ();

		fuentes[0].GetComponent<AudioSource> ().mute = true;
	}

	public void pararReproduccionTema(){
		
		fuentes[0].GetComponent<AudioSource> ().mute = true;
	}
	
	public void activarReproduccionTema(){
		
		fuentes[0].GetComponent<AudioSource> ().mute = false;
	}

	public void reproducirSonido(int pAudioSource, string pNombre){
		
		AudioSource fuente = fuentes[pAudioSource].GetComponent<AudioSource>();
		
		// The path is relative to a Resources folder; for example, case 0 of reproducirTemaFondo
		// loads sonidos/temas/Xphere.
		fuente.clip = Resources.Load("sonidos/"+pNombre, typeof(AudioClip)) as AudioClip;
		
		fuente.Play();
	}


	public void reproducirTemaFondo(int pPista){

		if (activo) {

			string pista = "temas/";

			// A number with no case leaves the path as temas/ alone.
			switch(pPista){
				
			case 0:
				pista+="Xphere";
				break;

			case 1:
				pista+="Xphere_reto";
				break;
				
			case 2:
				pista+="Xhiny";
				break;
				
			case 3:
				pista+="Xhiny_reto";
				break;
				
			case 4:
				pista+="Xtone";
				break;

			case 5:
				pista+="Xtone_reto";
				break;
				
			case 6:
				pista+="Slimax";
				break;

			case 7:
				pista+="Slimax_reto";
				break;

			case 8:
				pista+="Distancia_maxima";
				break;

			case 9:
				pista+="Menu_configuracion";
				break;
				
			case 10:
				pista+="Menu_final";
				break;

			}

			reproducirSonido(0,pista);
		}
	}

	public void reproducirEfectoSonido(int pSonido){

		if (activo) {
			
			string sonido = "efectos/";
			
			switch(pSonido){
				
			case 0:
				sonido+="PlataformaRojaImpulsoCorto";
				break;

			case 1:
				sonido+="PlataformaRojaImpulsoMedio";
				break;

			case 2:
				sonido+="PlataformaRojaImpulsoLargo";
				break;

			case 3:
				sonido+="Sphere Credit Sound";
				break;

			}

			// Effects use source 1 when it is idle and otherwise source 2, so two can overlap; a
			// third replaces what source 2 holds.
			if(!(fuentes[1].isPlaying)){
				reproducirSonido (1, sonido);
			}else{
				reproducirSonido (2, sonido);
			}
		}
	}


	public void reproducirSonidosInterfaz(int pSonido){

		if (activo) {
			
			string sonido = "interfaz/";
			
			switch(pSonido){
				
			case 0:
				sonido+="Boton";
				break;
				
			case 1:
				// Case 1 adds nothing, leaving the path as interfaz/.
				break;
				
			}

			reproducirSonido (3, sonido);

		}
	}


	public void activarSonidoLento(){

		StartCoroutine (sonidoLento ());
	}

	
	/// <summary>
	/// Lowers the theme's pitch in 10 steps of 0.02, one every 0.05 s, for a total drop of 0.2 over
	/// 0.5 s. Each run starts from whatever pitch the source has at that moment.
	/// </summary>
	IEnumerator sonidoLento(){

		int i = 0;
		float rate = fuentes [0].GetComponent<AudioSource> ().pitch;
		float tempoObjetivo = 0.5f;
		float speed = 0.2f;
		float smooth = 10.0f;

		float increment = speed/ smooth;
		float waitTime = tempoObjetivo / smooth;
		
		while(i < smooth){
			yield return new WaitForSeconds(waitTime);
			
			rate = rate - increment;
			fuentes [0].GetComponent<AudioSource> ().pitch = rate;
			
			i++;
		}

	}

	public void activarSonidoRapido(){
		
		StartCoroutine (sonidoRapido ());
	}

	
	/// <summary>
	/// Mirror of sonidoLento, raising the pitch by 0.2 over 0.5 s.
	/// </summary>
	IEnumerator sonidoRapido(){
		
		int i = 0;
		float rate = fuentes [0].GetComponent<AudioSource> ().pitch;
		float tempoObjetivo = 0.5f;
		float speed = 0.2f;
		float smooth = 10.0f;
		
		float increment = speed/ smooth;
		float waitTime = tempoObjetivo / smooth;
		
		while(i < smooth){
			yield return new WaitForSeconds(waitTime);
			
			rate = rate + increment;
			fuentes [0].GetComponent<AudioSource> ().pitch = rate;
			
			i++;
		}
		
	}
	

}
