/*
 * Shows Img at start; when a Player-tagged collider enters this trigger, it destroys the
 * Start_Gate object and hides Img.
 */
using UnityEngine;

public class DoorEnter : MonoBehaviour {

	public GameObject  Cycle;
	
	public GameObject Img;

	// Use this for initialization
	void Start () {
	
		Img.SetActive(true);
	}

	void OnTriggerEnter(Collider col)                                  
	{
		if (col.transform.tag == "Player")
		{

			Destroy (GameObject.Find("Start_Gate"));
			Img.SetActive (false);


		
		}




	}
}
