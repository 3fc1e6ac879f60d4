/*
 * Reads single-finger swipes: the start point is saved when the touch begins, and on release the
 * gesture is classified and passed to Efectuar.
 */
using UnityEngine;

public class sphereTouchContr : MonoBehaviour {
	private Vector2 toqueInicial;
	private Vector2 toqueFinal;

	void Update () {
		if(Input.touchCount ==1){
			Touch[] miTouch= Input.touches;
			if(miTouch[0].phase == TouchPhase.Began){
				toqueInicial = miTouch[0].position;
			}
			if(miTouch[0].phase == TouchPhase.Ended){
				toqueFinal = miTouch[0].position;
				string accion = revisarAccionToque();
				Efectuar(accion);
			
			}
		}
	}



	public string revisarAccionToque(){
		string accion = null;
		float distanciaX = Mathf.Abs(toqueFinal.x - toqueInicial.x);
		float distanciaY = Mathf.Abs(toqueFinal.y - toqueInicial.y);

		// The larger axis wins: from (100,100) to (180,130) x moves 80 and y 30, giving Derecha;
		// equal distances, as for a tap, give null.
		if(toqueFinal.y > toqueInicial.y && distanciaY>distanciaX){
			accion = "Arriba";
		}else if(toqueFinal.y < toqueInicial.y && distanciaY>distanciaX){
			accion = "Abajo";
		}else if(toqueFinal.x > toqueInicial.x && distanciaY<distanciaX){
			accion = "Derecha";
		}else if(toqueFinal.x < toqueInicial.x && distanciaY<distanciaX){
			accion = "Izquierda";
		}
		return accion;
	}



	public void Efectuar(string pAccion){
		// A null action matches no case.
		switch(pAccion){
			case "Arriba":
			break;
			
			case "Abajo":
			break;

			case "Derecha":
			break;

			case "Izquierda":
			break;


		}
	}
}
