/*
 * Spins about the local Z axis at 40 degrees per second, after a half-degree initial turn.
 */
using UnityEngine;

public class plataformaG : MonoBehaviour {  
	private float velocidad;

	void Start () {  
		transform.Rotate(Vector3.forward * 0.5f);
	}
        
	void Update () {   
		transform.Rotate(Vector3.forward  *  Time.deltaTime * 40f );
	}
}  
