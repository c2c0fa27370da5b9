/*
 * Flips DogFinalPosition between two fixed local rotations: after a first six-second hold it
 * alternates every three seconds, with each cycle starting a fresh coroutine.
 */
using UnityEngine;
using System.Collections;

public class Cycle_rotation : MonoBehaviour {

	public GameObject	DogFinalPosition;

	// Use this for initialization
	void Start () {

		DogFinalPosition.transform.localEulerAngles = new Vector3(-90,90,0);
	
		StartCoroutine (resetpos ());

	}


	IEnumerator resetpos() {
	
		yield return new WaitForSeconds (3);


		DogFinalPosition.transform.localEulerAngles = new Vector3(-90,90,0);

		yield return new WaitForSeconds (3);


		DogFinalPosition.transform.localEulerAngles = new Vector3(0,0,0);
 
		StartCoroutine (resetpos ());

	}


}
