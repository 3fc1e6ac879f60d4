/*
 * Shows, places and hides the planet objects of a solar-system backdrop, for the main menu and for
 * a run, where more planets appear as the best score passes Planificador thresholds.
 * construirPlanetasDescubrimientoSistemaSolar lays out the planets already unlocked,
 * nuevaZonaAlcanzada adds the next one when a zone is reached, and
 * guardarPlanetasDescubrimientoSistemaSolar hides them again. The menu pair does the same for
 * Tierra alone. Every path goes through activarPlanetaSistemaSolar and
 * desactivarPlanetaSistemaSolar, which share planetaActual as the last planet shown in full.
 */
using UnityEngine;

public class Planetas : MonoBehaviour {

	/// <summary>
	/// Indexed by enum value minus one: Tierra (3) is element 2, Marte element 3 and Jupiter
	/// element 4, the only elements read here.
	/// </summary>
	public GameObject[] SistemaSolar;

	public enum SISTEMA_SOLAR{
		MERCURIO=1, VENUS, TIERRA, MARTE, JUPITER, SATURNO, URANO, NEPTUNO
	};

	/// <summary>
	/// Enum values rise in solar order from 1, so the &gt;= checks mean "this planet or a later
	/// one". The field stays at the default 0, which matches no member, until a full activation, so
	/// nuevaZonaAlcanzada does nothing before then.
	/// </summary>
	private SISTEMA_SOLAR planetaActual;

	void Start () {
	
	}



	public void construirPlanetasDescubrimientoSistemaSolar(int pPuntajeMaximo){

		activarPlanetaSistemaSolar (SISTEMA_SOLAR.TIERRA, true, new Vector3 (500, 0, Planificador.FACIL/2f));

		// A planet appears only when the score strictly exceeds its threshold, so a score equal to
		// FACIL shows Tierra alone. Marte sits at z = FACIL + FACIL/2, that is 1.5 × FACIL.
		if (pPuntajeMaximo > Planificador.FACIL) {
			activarPlanetaSistemaSolar (SISTEMA_SOLAR.MARTE, true, new Vector3 (-300, 0, Planificador.FACIL + Planificador.FACIL/2f));
		}

		if (pPuntajeMaximo > Planificador.MEDIO) {
			activarPlanetaSistemaSolar (SISTEMA_SOLAR.JUPITER, true, new Vector3 (5000, 0, Planificador.MEDIO/2f));
		}

		if (pPuntajeMaximo > Planificador.DIFICIL) {
			activarPlanetaSistemaSolar (SISTEMA_SOLAR.SATURNO, true, new Vector3 (-4000, 0, Planificador.DIFICIL/2f));
		}

		if (pPuntajeMaximo > Planificador.MUY_DIFICIL) {
			activarPlanetaSistemaSolar (SISTEMA_SOLAR.URANO, true, new Vector3 (2000, 0, Planificador.MUY_DIFICIL/2f));
		}

		if (pPuntajeMaximo > Planificador.LOCURA) {
			activarPlanetaSistemaSolar (SISTEMA_SOLAR.NEPTUNO, true, new Vector3 (-2000, 0, Planificador.LOCURA/2f));
		}
	}

	/// <summary>
	/// Hides the planets shown for that score and those that nuevaZonaAlcanzada showed during the
	/// run.
	/// </summary>
	public void guardarPlanetasDescubrimientoSistemaSolar(int pPuntajeMaximo){
		
		desactivarPlanetaSistemaSolar (SISTEMA_SOLAR.TIERRA);
		
		if (pPuntajeMaximo > Planificador.FACIL || planetaActual >= SISTEMA_SOLAR.MARTE) {
			desactivarPlanetaSistemaSolar (SISTEMA_SOLAR.MARTE);
		}
		
		if (pPuntajeMaximo > Planificador.MEDIO || planetaActual >= SISTEMA_SOLAR.JUPITER) {
			desactivarPlanetaSistemaSolar (SISTEMA_SOLAR.JUPITER);
		}

		if (pPuntajeMaximo > Planificador.DIFICIL) {
			desactivarPlanetaSistemaSolar (SISTEMA_SOLAR.SATURNO);
		}
		
		if (pPuntajeMaximo > Planificador.MUY_DIFICIL) {
			desactivarPlanetaSistemaSolar (SISTEMA_SOLAR.URANO);
		}
		
		if (pPuntajeMaximo > Planificador.LOCURA) {
			desactivarPlanetaSistemaSolar (SISTEMA_SOLAR.NEPTUNO);
		}

		// Resetting to Tierra makes the next nuevaZonaAlcanzada show Marte first.
		planetaActual=SISTEMA_SOLAR.TIERRA;
	}

	public void construirPlanetasMenuPrincipal(){
		
		// With pCompleto false, planetaActual and Tierra's children are left untouched, so only
		// the root object shows.
		activarPlanetaSistemaSolar (SISTEMA_SOLAR.TIERRA, false, new Vector3 (400, -200, 400));
	}

	public void guardarPlanetasMenuPrincipal(){
		
		desactivarPlanetaSistemaSolar (SISTEMA_SOLAR.TIERRA);
	}

	/// <summary>
	/// Only Tierra, Marte and Jupiter have a case, and any other planet changes nothing,
	/// planetaActual included. The root is moved and activated in every handled case.
	/// </summary>
	public void activarPlanetaSistemaSolar(SISTEMA_SOLAR pPlaneta, bool pCompleto, Vector3 pUbicacion){

		switch(pPlaneta){
			
		case SISTEMA_SOLAR.TIERRA:

			if(pCompleto){
				planetaActual=pPlaneta;
				SistemaSolar[2].transform.GetChild(1).gameObject.SetActive(true);
				SistemaSolar[2].transform.GetChild(2).gameObject.SetActive(true);
			}

			SistemaSolar[2].transform.position=pUbicacion;
			SistemaSolar[2].SetActive(true);
			break;

		case SISTEMA_SOLAR.MARTE:

			if(pCompleto){
				planetaActual=pPlaneta;
				SistemaSolar[3].transform.GetChild(0).gameObject.SetActive(true);
			}
			
			SistemaSolar[3].transform.position=pUbicacion;
			SistemaSolar[3].SetActive(true);
			break;

		case SISTEMA_SOLAR.JUPITER:
			
			if(pCompleto){
				planetaActual=pPlaneta;
				SistemaSolar[4].transform.GetChild(0).gameObject.SetActive(true);
			}
			
			SistemaSolar[4].transform.position=pUbicacion;
			SistemaSolar[4].SetActive(true);
			break;
		}
	}

	public void desactivarPlanetaSistemaSolar(SISTEMA_SOLAR pPlaneta){
		
		switch(pPlaneta){
			
		case SISTEMA_SOLAR.TIERRA:

			// A child that is switched off stays off when its root is reactivated, so a later menu
			// activation shows the bare planet.
			SistemaSolar[2].transform.GetChild(1).gameObject.SetActive(false);
			SistemaSolar[2].transform.GetChild(2).gameObject.SetActive(false);
			
			SistemaSolar[2].SetActive(false);
			break;
			
		case SISTEMA_SOLAR.MARTE:

			SistemaSolar[3].transform.GetChild(0).gameObject.SetActive(false);
			
			SistemaSolar[3].SetActive(false);
			break;
			
		case SISTEMA_SOLAR.JUPITER:
			
			SistemaSolar[4].transform.GetChild(0).gameObject.SetActive(false);
			
			SistemaSolar[4].SetActive(false);
			break;
		}
	}


	public void nuevaZonaAlcanzada(){

		// Shows the planet after planetaActual, at the same place
		// construirPlanetasDescubrimientoSistemaSolar uses. That call updates planetaActual, so
		// repeated calls advance Tierra, Marte, Jupiter.
		switch(planetaActual){
			
		case SISTEMA_SOLAR.TIERRA:
			
			activarPlanetaSistemaSolar(SISTEMA_SOLAR.MARTE,true,new Vector3(-300, 0,Planificador.FACIL + Planificador.FACIL/2f));
			break;
			
		case SISTEMA_SOLAR.MARTE:
			
			activarPlanetaSistemaSolar(SISTEMA_SOLAR.JUPITER,true,new Vector3(5000, 0, Planificador.MEDIO/2f));
			break;
			
		case SISTEMA_SOLAR.JUPITER:
			
			activarPlanetaSistemaSolar(SISTEMA_SOLAR.SATURNO,true,new Vector3(-4000, 0, Planificador.DIFICIL/2f));
			break;
			
		case SISTEMA_SOLAR.SATURNO:
			
			activarPlanetaSistemaSolar(SISTEMA_SOLAR.URANO,true,new Vector3(2000, 0, Planificador.MUY_DIFICIL/2f));
			break;
			
		case SISTEMA_SOLAR.URANO:
			
			activarPlanetaSistemaSolar(SISTEMA_SOLAR.NEPTUNO,true,new Vector3(-2000, 0, Planificador.LOCURA/2f));
			break;
		}
	}
}
