/*
 * Moves a camera and triggers effects on it. FixedUpdate follows a target at an offset once
 * seguirObjetivo sets one. Coroutines started by the public methods rotate the camera, shake it,
 * or ramp the z offset over time. Because the offset fields are shared, the ramps change where
 * following places the camera. Coroutines run independently, so overlapping calls stack their
 * rotations or offsets.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.PostProcessing;
public class camaraContr : MonoBehaviour
{
    /// <summary>
    /// seguirObjetivo sets this together with objetivo; FixedUpdate dereferences objetivo whenever
    /// this is true.
    /// </summary>
    private bool siguiendo;
    private Transform objetivo;

    /// <summary>
    /// Added to the target's position each fixed step; desfaceZ is also ramped by
    /// retrasarCamaraSuavementeRutina.
    /// </summary>
    private float desfaceX, desfaceY, desfaceZ;
    private float suavidad;

    public Camera camaraEfectos;
    /// <summary>
    /// Indexed by montarEfectoCamaraEfectos; entry 0 is also used by activarCamaraLenta.
    /// </summary>
    public PostProcessingProfile[] perfiles;
    /// <summary>
    /// Needs at least two entries: 0 for miniHipervelocidad and 1 for destello.
    /// </summary>
    public ParticleSystem[] Particulas;

    // Use this for initialization
    void Start()
    {
        siguiendo = false;
        objetivo = null;
        desfaceX = 0;
        desfaceY = 0;
        desfaceZ = 0;
        suavidad = 0;
    }

    // Fixed Update is called every x time since the last call
    void FixedUpdate()
    {
        if (siguiendo)
        {
            Vector3 vector = new Vector3(objetivo.position.x + desfaceX, objetivo.position.y + desfaceY, objetivo.position.z + desfaceZ);

            // Time.deltaTime inside FixedUpdate is the fixed step. With suavidad 5 and a 0.02 s
            // step, each step covers 10% of the remaining gap in y and z.
            Vector3 lerpObjetivo = Vector3.Lerp(transform.position, vector, Time.deltaTime * suavidad);

            // x takes the target value at once, so only y and z are smoothed.
            this.transform.position = new Vector3(vector.x, lerpObjetivo.y, lerpObjetivo.z);
        }
    }
    public void seguirObjetivo(Transform pObjetivo, float pDesfaceX, float pDesfaceY, float pDesfaceZ, float pSuavidad)
    {
        objetivo = pObjetivo;
        desfaceX = pDesfaceX;
        desfaceY = pDesfaceY;
        desfaceZ = pDesfaceZ;
        suavidad = pSuavidad;
        siguiendo = true;
    }
    public void pararSeguirObjeto()
    {
        siguiendo = false;
    }
    public void borrarObjetoSeguido()
    {
        siguiendo = false;
        objetivo = null;
        desfaceX = 0;
        desfaceY = 0;
        desfaceZ = 0;
        suavidad = 0;
    }
    public void miniHipervelocidad()
    {
        Particulas[0].Play();
    }
    public void destello()
    {
        Particulas[1].Play();
    }
    public void enfocarObjeto(GameObject pTarget, float pVelocidadRotacion)
    {
        StartCoroutine(enfocarObjetoRutina(pTarget, pVelocidadRotacion));
    }
    IEnumerator enfocarObjetoRutina(GameObject pTarget, float pVelocidadRotacion)
    {
        // The goal rotation is computed once, from the positions at the start, so later movement
        // of the target is not tracked.
        Quaternion pRotacion = Quaternion.LookRotation(pTarget.transform.position - transform.position);
        while(transform.rotation != pRotacion)
        {
            // Turns at most deltaTime*pVelocidadRotacion degrees per fixed step; 90 at 0.02 s
            // gives 1.8 degrees. Unity's quaternion != is approximate, so the loop ends once close
            // enough.
            transform.rotation = Quaternion.RotateTowards(transform.rotation, pRotacion, Time.deltaTime * pVelocidadRotacion);
            yield return new WaitForFixedUpdate();
        }
    }
    public void activarVibracion(float pInicioEspera)
    {
        StartCoroutine(vibracionRutina(pInicioEspera));
    }
    public IEnumerator vibracionRutina(float pInicioEspera)
    {
        // While following is active, FixedUpdate reassigns x from the target every fixed step.
        yield return new WaitForSeconds(pInicioEspera);
        // Shifts x by +2, -4, +2, so the camera finishes where it began.
        transform.position = new Vector3(transform.position.x + 2, transform.position.y, transform.position.z);
        yield return new WaitForSeconds(0.2f);
        transform.position = new Vector3(transform.position.x - 4, transform.position.y, transform.position.z);
        yield return new WaitForSeconds(0.2f);
        transform.position = new Vector3(transform.position.x + 2, transform.position.y, transform.position.z);

    }
    public void retrasarCamaraSuavemente(float pRetraso, float pDuracion, int pPartes)
    {
        StartCoroutine(retrasarCamaraSuavementeRutina(pRetraso, pDuracion, pPartes));
    }
    IEnumerator retrasarCamaraSuavementeRutina(float pRetraso, float pDuracion, int pPartes)
    {
        int i = 0;
        // Splits the shift and time evenly: pRetraso 6, pDuracion 3, pPartes 3 lowers desfaceZ by
        // 2 at 0, 1 and 2 s. With pPartes 0 the loop doesn't run, so nothing changes.
        float valorDesfase = pRetraso / pPartes;
        float Duracion = pDuracion / pPartes;
        for (; i< pPartes; i++)
        {
            desfaceZ -= valorDesfase;
            yield return new WaitForSeconds(Duracion);
        }
    }
    public void plataformaRojaRetraso(float pRetraso, float pDuracion, int pPartes)
    {
        StartCoroutine(plataformaRojaRetrasoRutina(pRetraso, pDuracion, pPartes));
    }
    IEnumerator plataformaRojaRetrasoRutina(float pRetraso, float pDuracion, int pPartes)
    {
        // The first ramp runs as its own coroutine over pDuracion/2. Waiting the full pDuracion
        // adds a hold of pDuracion/2, then the opposite ramp restores desfaceZ. For example,
        // pRetraso 4, pDuracion 2, pPartes 4 gives four -1 steps over 1 s, a 1 s hold, then four
        // +1 steps.
        retrasarCamaraSuavemente(pRetraso, pDuracion/2, pPartes);
        yield return new WaitForSeconds(pDuracion);
        retrasarCamaraSuavemente(-pRetraso, pDuracion/2, pPartes);
    }
    public void montarEfectoCamaraEfectos(int pPerfil)
    {
        camaraEfectos.transform.GetComponent<PostProcessingBehaviour>().profile = perfiles[pPerfil];
    }
    public void normalizarCamaraEfectos()
    {
        camaraEfectos.transform.GetComponent<PostProcessingBehaviour>().profile = null;
    }

    public void activarCamaraLenta()
    {
        // Sets the profile on this camera's own PostProcessingBehaviour, which normalizarPerfil
        // clears; montarEfectoCamaraEfectos targets camaraEfectos instead.
        transform.GetComponent<PostProcessingBehaviour>().profile = perfiles[0];
        StartCoroutine(distorsionCamara(0));
    }
    IEnumerator distorsionCamara(int pPerfil)
    {
        yield return new WaitForSeconds(0);
    }
    public void normalizarPerfil()
    {
        GetComponent<PostProcessingBehaviour>().profile = null;
    }
    
    public void verAbajo()
    {
        StartCoroutine(abajo());
    }
    public void actiNormalizar()
    {
        StartCoroutine(normalizar());
    }
    IEnumerator abajo()
    {
        int angulo = 0;
        // A wait shorter than a frame resumes on the next frame, so these 40 steps take at least
        // 40 frames; repeated calls keep tilting further.
        while (angulo < 40)
        {
            this.transform.Rotate(0.5f, 0, 0);
            angulo++;
            yield return new WaitForSeconds(0.01f);
        }
    }
    IEnumerator normalizar()
    {
        // 20 steps of -1 degree rotate back the 20 degrees abajo applied.
        int angulo = 0;
        while (angulo < 20)
        {
            this.transform.Rotate(-1f, 0, 0);
            angulo++;
            yield return new WaitForSeconds(0.001f);
        }
    }
    public void rotar(Quaternion pRotacion, float pVelocidadRotacion)
    {
        StartCoroutine(rotarRutina(pRotacion, pVelocidadRotacion));
    }
    IEnumerator rotarRutina(Quaternion pRotacion, float pVelocidadRotacion)
    {
        while (transform.rotation != pRotacion)
        {
            transform.rotation = Quaternion.RotateTowards(transform.rotation, pRotacion, Time.deltaTime * pVelocidadRotacion);
            yield return new WaitForFixedUpdate();
        }
    }
    public void rotarCamara(bool ejeX, bool ejeY, bool ejeZ, float pDuracion, float pAngulo)
    {
        StartCoroutine(rotarCamaraRutina(ejeX, ejeY, ejeZ,pDuracion, pAngulo));
    }
    IEnumerator rotarCamaraRutina(bool ejeX, bool ejeY, bool ejeZ, float pDuracion, float pAngulo)
    {
        float tiempo = 0;
        // Runs 40 steps per second of 0.025 s each: pAngulo 90 over pDuracion 2 gives 80 steps of
        // 1.125 degrees. ejeX wins over ejeY, and Z is used when neither is set.
        float anguloFrame = pAngulo / (pDuracion * 40);
        while (tiempo < pDuracion)
        {
            yield return new WaitForSeconds(0.025f);
            if(ejeX)
                transform.Rotate(Vector3.right, anguloFrame);
            else if (ejeY)
                 transform.Rotate(Vector3.up, anguloFrame);
            else
                transform.Rotate(Vector3.forward, anguloFrame);
            tiempo += 0.025f;
        }
    }
    public void normalizarRotacionCamara()
    {
       
    }
}
