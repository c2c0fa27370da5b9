/*
 * Places the player and the intro camera at spawn points picked by the saved "SelectLevel" index,
 * then hands over from the intro to gameplay. Update polls the static activewait flag each frame
 * and, once it is true, starts HandOver a single time; after delayTime that hides the first
 * start-scene object and the intro camera and enables the player and the gameplay object. Toggle
 * flips the intro camera between the level's own camera point and the point at index 2.
 */
using UnityEngine;
using System.Collections;


public class ActiveObjects : MonoBehaviour
{
	
	public float delayTime;
	/// <summary>
	/// Static, so it can be set without a reference to this component; Start clears it so a value
	/// left over from an earlier scene does not fire the hand-over at once.
	/// </summary>
	public static bool activewait = false;

	/// <summary>
	/// playerPos and initCamPos are indexed by the saved "SelectLevel" value, so each needs an
	/// entry for every level index that can be stored.
	/// </summary>
	public GameObject[] startScene;
	public GameObject[] playerPos;
	public GameObject[] initCamPos;
	public GameObject initialCamera;
	public GameObject gamePlay;
	public GameObject player;

	/// <summary>
	/// toggle picks which camera point Toggle applies next; once is never reset, so HandOver runs
	/// only once per component even while activewait stays true.
	/// </summary>
	bool toggle;
	bool once;

	void Start ()
	{
		initialCamera.SetActive (true);
		player.SetActive (false);

		activewait = false;
		//Position and Rotation for player and camera according to level

		player.transform.position = playerPos [PlayerPrefs.GetInt ("SelectLevel")].transform.position;
		player.transform.localRotation = playerPos [PlayerPrefs.GetInt ("SelectLevel")].transform.localRotation;


		initialCamera.transform.position = initCamPos [PlayerPrefs.GetInt ("SelectLevel")].transform.position;
		initialCamera.transform.localRotation = initCamPos [PlayerPrefs.GetInt ("SelectLevel")].transform.localRotation;
	}

	void Toggle ()
	{
		toggle = !toggle;
		if (toggle) {
			

			player.transform.position = playerPos [PlayerPrefs.GetInt ("SelectLevel")].transform.position;
			player.transform.localRotation = playerPos [PlayerPrefs.GetInt ("SelectLevel")].transform.localRotation;

			// Uses the fixed entry 2 rather than the level index, so initCamPos needs at least
			// three entries.
			initialCamera.transform.position = initCamPos [2].transform.position;
			initialCamera.transform.localRotation = initCamPos [2].transform.localRotation;

		} else {
			initialCamera.transform.position = initCamPos [PlayerPrefs.GetInt ("SelectLevel")].transform.position;
			initialCamera.transform.localRotation = initCamPos [PlayerPrefs.GetInt ("SelectLevel")].transform.localRotation;

		}

	}


	void Update ()
	{
		if (activewait) {
			
			
			if (!once) {
				once = true;
				StartCoroutine ("HandOver");
			}

		}
	}




	IEnumerator HandOver ()
	{
		yield return new WaitForSeconds (delayTime);
		// Only the first startScene entry is hidden.
		startScene [0].SetActive (false);
		initialCamera.SetActive (false);
		player.SetActive (true);
		gamePlay.SetActive (true);
	}

}
