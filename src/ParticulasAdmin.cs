/*
 * Plays the RayoCielo particle systems on request. activarRayoCieloEsfera starts a coroutine that
 * passes the transform to the emitter's perseguidorContr, plays every RayoCielo system and, after
 * six seconds, calls pararSeguirObjeto. activarEstrellasMonedas does nothing.
 */
using UnityEngine;
using System.Collections;

public class ParticulasAdmin : MonoBehaviour {

	//Emisor rayo celestial
	public GameObject EmisorRayoCielo;
	//VFX pilar celestial
	public ParticleSystem[] RayoCielo;

    public void activarRayoCieloEsfera(Transform pEsfera)
    {
        StartCoroutine(activarRayoCieloEsferaRutina(pEsfera));
    }

    IEnumerator activarRayoCieloEsferaRutina(Transform pEsfera)
    {
        EmisorRayoCielo.GetComponent<perseguidorContr>().seguirObjetivo(pEsfera);
        for (int i = 0;  i < RayoCielo.Length; i++)
        {
            RayoCielo[i].Play();
        }
        yield return new WaitForSeconds(6.0f);
        EmisorRayoCielo.GetComponent<perseguidorContr>().pararSeguirObjeto();
    }

    public void activarEstrellasMonedas()
    {

    }
}
