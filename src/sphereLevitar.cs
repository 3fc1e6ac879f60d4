/*
 * Bobs the object up and down at 1 unit per second, turning back once its height passes 2 units
 * above or below its starting height.
 */
using UnityEngine;

public class sphereLevitar : MonoBehaviour {

	private float velocidad;
	private float rango;
	public Vector3 posIni;
	public Vector3 direccion;

	// Use this for initialization
	void Start () {
		velocidad = 1;
		rango = 2;
		posIni = transform.position;
		direccion = Vector3.up;
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(direccion * velocidad * Time.deltaTime);
		if(transform.position.y >= posIni.y+rango)
			direccion = Vector3.down;
		else if(transform.position.y <= posIni.y-rango)
			direccion = Vector3.up;
	}
}
