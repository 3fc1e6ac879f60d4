/*
 * Logs the renderer's world-space bounding-box size for this object at startup.
 */
using UnityEngine;

public class Size : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		Renderer rend = GetComponent<Renderer>();
		Vector3 tamaño = rend.bounds.size;
		Debug.Log( name+": x: "+tamaño.x+" y: "+tamaño.y+" z: "+tamaño.z);
		
	}
}
