/*
 * Reacts only to the Player tag: a solid collision hides the wormhole and tells the object named
 * Administrador it was entered, while a trigger hit moves it to the origin, hides it and reports
 * it missed.
 */
using UnityEngine;

public class agujeroGusanoContr : MonoBehaviour {
    private bool colision;
	// Use this for initialization
	void Start () {
        colision = false;
	}
	
    void OnCollisionEnter(Collision colision)
    {
        if (colision.collider.tag != "Player")
            return;
        gameObject.SetActive(false);
        GameObject.Find("Administrador").GetComponent<Administrador>().eventoJuegoagujeroGusanoActivado();
    }

    void OnTriggerEnter(Collider hit)
    {
        if (hit.tag != "Player")
            return;
        transform.position = Vector3.zero;
        gameObject.SetActive(false);
        GameObject.Find("Administrador").GetComponent<Administrador>().eventoJuegoagujeroGusanoPerdido();
    }
}
