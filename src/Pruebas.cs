using UnityEngine;

public class Pruebas : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// Swaps each slot with a random one, Random.Range(int,int) excluding the upper bound, so
		// indices stay within 0..4.
		int[] numeros={1,2,3,4,5};

		for(int i=0;i<numeros.Length;i++){

			int random = Random.Range(0, numeros.Length);
			
			
			int temporal = numeros[i];
			numeros[i]=numeros[random];
			numeros[random]=temporal;

		}

	}
	
	// Update is called once per frame
	void Update () {
		
	}


}
