/*
 * Times the intro: 3 s after start it plays this object's AudioSource, and after 15 s raises
 * Initialcamera's depth to 0 for 2 s, then drops it to -1.
 */
using UnityEngine;
using System.Collections;

public class Cam_Pos : MonoBehaviour {

	public GameObject Depth;
	public Camera Maincamera;
	public Camera Initialcamera;

	// Use this for initialization
	void Start () {

		Invoke("CameraDepth", 15.0f);
		StartCoroutine ("audioPlaying");
	}

	// Update is called once per frame
	void Update () {

	}

	void CameraDepth()
	{
		StartCoroutine ("CameraDepths");

	}


	IEnumerator CameraDepths()
	{
		Initialcamera.depth = 0;
		yield return new WaitForSeconds (2f);
		Initialcamera.depth = -1;
	}

	IEnumerator audioPlaying()
	{
		yield return new WaitForSeconds (3.0f);
		GetComponent<AudioSource> ().Play ();

	}

}
