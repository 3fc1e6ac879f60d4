/*
 * Keeps a star field a set distance ahead of a camera on z, with x and y pinned at 0.
 * crearEstrellas fills it with randomly placed star instances. While moviendose is true, the
 * distance shrinks each fixed step toward 10, pulling the field closer. crearEstrellas must run
 * before destruirEstrellas, which iterates the list it builds.
 */
using System.Collections;
using UnityEngine;

public class estrellasContr : MonoBehaviour {

    public Transform camaraObjetivo;
    private float diferencia;
    private bool moviendose;
    private ArrayList estrellas;
	// Use this for initialization
	void Start () {
        diferencia = 40.0f;
        transform.position = new Vector3(0, 0, camaraObjetivo.position.z + diferencia);
        moviendose = false;

    }

    private void FixedUpdate()
    {
        transform.position = new Vector3(0, 0, camaraObjetivo.position.z + diferencia);
        // The distance drops 0.001 per fixed step, so going from 40 to 10 takes 30000 steps, or
        // 600 s at 50 steps per second.
        if (diferencia > 10.0f && moviendose)
            diferencia -= 0.001f;
    }
    public void cambiarMoviendose(bool pMoviendose)
    {
        moviendose = pMoviendose;
    }

    public void crearEstrellas(int pCantidad, float pLimiteInfX, float pLimiteSupX, float pLimiteInfY, float pLimiteSupY, float pLimiteInfZ, float pLimiteSupZ)
    {
        int i = 0;
        estrellas = new ArrayList();

        for (; i < pCantidad; i++)
        {
            GameObject estrella = Instantiate(Resources.Load("estrella", typeof(GameObject))) as GameObject;
            estrella.transform.SetParent(this.transform);
            // Positions are local to this object, so stars move with the field.
            estrella.transform.localPosition = new Vector3(Random.Range(pLimiteInfX, pLimiteSupX), Random.Range(pLimiteInfY, pLimiteSupY), Random.Range(pLimiteInfZ, pLimiteSupZ));
            estrellas.Add(estrella);
        }
    }
    public void destruirEstrellas()
    {
        foreach(GameObject s in estrellas)
        {
            Destroy(s);
        }
        estrellas = new ArrayList();
    }

}
