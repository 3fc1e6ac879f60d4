/*
 * When the Player hits it, hands children q1 to q16 of its parent, then itself, to physics by
 * clearing isKinematic.
 */
using UnityEngine;

public class platQuebradaContr : MonoBehaviour {

	void OnCollisionEnter(Collision hit) {
		if(hit.gameObject.tag.Equals("Player")){
			Transform pTrans = transform.parent;
			for(int i=1;i<17;i++){
			Transform q = pTrans.Find("q"+i);
			q.GetComponent<Rigidbody>().isKinematic = false;
			}
			GetComponent<Rigidbody>().isKinematic = false;

		}
	}
}
