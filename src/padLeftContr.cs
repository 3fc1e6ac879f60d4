/*
 * Keeps moviendose true while the pointer is held: pointer down starts a loop polling every 0.01
 * s, and pointer up clears the flag, ending it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;

public class padLeftContr : MonoBehaviour, IPointerDownHandler, IPointerUpHandler  {
	public GameObject esfera;
	private bool moviendose;

	public void OnPointerDown(PointerEventData eventData) {
		StartCoroutine(moverIzq());
	}
	public void OnPointerUp(PointerEventData eventData) {
		moviendose = false;
	}
	
	IEnumerator moverIzq(){
		moviendose = true;
		while(moviendose){
			yield return new WaitForSeconds(.01f);
		}
	}
}
