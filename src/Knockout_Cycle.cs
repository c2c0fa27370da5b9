/*
 * In championship mode, records each won round from 2 to 5 under its own persistent PlayerPrefs
 * key, and every frame hides the racer object tied to each recorded key, so those objects stay
 * hidden in later races. Round 2 maps to "Cycle 2" and Dalmatian, round 3 to "Cycle 4" and dog1,
 * round 4 to "Cycle 3" and Chart, and round 5 to "Cycle 5" and Dobermann.
 */
using UnityEngine;

public class Knockout_Cycle : MonoBehaviour {



	/// <summary>
	/// Trigger-entry tally incremented by LapSystem and reset to 0 by this Start, by LapSystem's
	/// Start and by MainMenu_Script.
	/// </summary>
	public static int Counter ; 
	public   bool Knockout;

	 


	public GameObject	Dalmatian;

	public GameObject	dog1;

	public GameObject	Chart;

	public GameObject	Dobermann;

	public GameObject	Dobermann1;


	private GameObject player;




	// Use this for initialization
	void Start () {
	
	Knockout = false;
		Counter = 0;

		player = GameObject.FindGameObjectWithTag ("Player");

		 
	
	}
	
	// Update is called once per frame
	void Update () {

		if (LevelSelection_Script.modeSelection == "ChampionShip") {

			if (PlayerPrefs.GetInt ("round") == 2) {
			
				if (GuiController.missionComplete) {
				
					PlayerPrefs.SetInt ("Cycle 2", 1);
				}
			}
			if (PlayerPrefs.GetInt ("round") == 3) {
			
				if (GuiController.missionComplete) {
				
					PlayerPrefs.SetInt ("Cycle 4", 1);
				}
			}
			if (PlayerPrefs.GetInt ("round") == 4) {
			
				if (GuiController.missionComplete) {
				
					PlayerPrefs.SetInt ("Cycle 3", 1);
				}
			}
			if (PlayerPrefs.GetInt ("round") == 5) {
			
				if (GuiController.missionComplete) {
				
					PlayerPrefs.SetInt ("Cycle 5", 1);
				} 
			}

			if (PlayerPrefs.GetInt ("Cycle 2") == 1) {


				Dalmatian.SetActive (false);

			}

			if (PlayerPrefs.GetInt ("Cycle 4") == 1) {


				dog1.SetActive (false);


			}

			if (PlayerPrefs.GetInt ("Cycle 3") == 1) {


				Chart.SetActive (false);


			}

			if (PlayerPrefs.GetInt ("Cycle 5") == 1) {


				Dobermann.SetActive (false);
			}
		}
	}
}	
