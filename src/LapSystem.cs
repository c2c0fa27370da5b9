/*
 * Counts laps and decides the race result at a finish trigger. Every collider that enters raises
 * the shared Knockout_Cycle.Counter, while a Player-tagged one also raises the lap count Lnum
 * until the race ends. When a Player-named object reaches lap GuiController.rand, the tally at
 * that moment decides the win or loss and the placing.
 */
using UnityEngine;
using UnityEngine.UI;
 

public class LapSystem : MonoBehaviour {

	public Text Lapcounter;
	public static int Lnum;
	public static int PlayerPosition;
 
 
	// Use this for initialization
	void Start () {

		AudioListener.volume = 1;
		Lnum = 0;
		PlayerPosition = 0;
		Knockout_Cycle.Counter = 0;

		Lapcounter.text = GuiController.rand + "";

	
	}

	void OnTriggerEnter(Collider col)
	{
		Knockout_Cycle.Counter ++;
		if ((col.transform.tag == "Player")&& !GuiController.missionComplete && !GuiController.gameOver)
		{
			Lnum++;

		}


		if (LevelSelection_Script.modeSelection == "ChampionShip") {

			Debug.Log ("GuiController.rand :" + GuiController.rand + "Lnum :" + Lnum);
			if ((GuiController.rand == Lnum ) && col.gameObject.name.Contains ("Player")) {
				// A win needs Counter to equal 6 * Lnum - 5: with 2 laps, a tally of 7 wins and
				// places 7 - 6 = 1st, while a tally of 8 loses and places 2nd.
				if (Knockout_Cycle.Counter == (5  * (Lnum - 1) + Lnum)) { 
					GuiController.missionComplete = true;
				} else {
					GuiController.gameOver = true;
				}

				if (Lnum > 1) {
					PlayerPosition = Knockout_Cycle.Counter - (6 * (Lnum - 1));

				} else {
					PlayerPosition = Knockout_Cycle.Counter;

				}
				Debug.Log ("PlayerLabel Pos : " + PlayerPosition);


			} 
		}

		if (LevelSelection_Script.modeSelection == "FreeStyle") { 
		
			if ((GuiController.rand == Lnum ) && col.gameObject.name.Contains ("Player")) {
				if (Knockout_Cycle.Counter == (5  * (Lnum - 1) + Lnum)) { 
					GuiController.missionComplete = true;
				} else {
					GuiController.gameOver = true;
				}

				if (Lnum > 1) {
					PlayerPosition = Knockout_Cycle.Counter - (6 * (Lnum - 1));

				} else {
					PlayerPosition = Knockout_Cycle.Counter;

				}

			}	 
		}

	}

	 
	void Update () {



		 


		if (GuiController.gameOver || GuiController.missionComplete) {
			transform.GetComponent<Collider>().enabled = false;

		}

	

		Lapcounter.text = Lnum + "/" + GuiController.rand + "";


		// Ends the race as lost once the tally reaches five entries per lap, for example 10 with 2
		// laps, unless the race is already won.
		if (Knockout_Cycle.Counter >= GuiController.rand * 5 && !GuiController.missionComplete) 
		{
			GuiController.gameOver = true;
		}
		Debug.Log ("Label Pos : " +  Knockout_Cycle.Counter + "Lap :" + GuiController.rand); 
		
		

	}
}
