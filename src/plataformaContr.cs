/*
 * Base platform: iniciarColor applies the inspector-set ColorPlat through the subclass's
 * cambiarColor override.
 */
using UnityEngine;  

public abstract class plataformaContr : MonoBehaviour {
	public Color ColorPlat;
	void Start () {
	}

	public void iniciarColor(){
		cambiarColor (ColorPlat);
	}

	public abstract void cambiarColor(Color pColor);

}
