/*
 * Runs the race screen's UI and end-of-race flow. LapSystem sets the static gameOver and
 * missionComplete flags, and Update polls them every frame, fills the score and placing texts, and
 * lets GameManager swap panels to match. A win schedules MissionCompleteDialogueApear once, which
 * stops all racer animations and advances the championship round; two seconds later it adds 200
 * Reward and shows the complete panel. Start resets the shared static state and picks the lap
 * count rand that LapSystem reads, and BtnController routes button presses by checking which panel
 * is currently active.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class GuiController : MonoBehaviour {
	
	/// <summary>
	/// THREtwoOneGo is switched on by OnSounds one second after this component is enabled.
	/// </summary>
	public GameObject THREtwoOneGo, fad;
	
	void OnSounds(){
		
		
		THREtwoOneGo.SetActive(true);
	
	}
	
	
	
	
	
	public GameObject loadingPanel;
	/// <summary>
	/// Static so that LapSystem and Knockout_Cycle can set and read them; Start clears both for
	/// each new race.
	/// </summary>
	public  static bool gameOver, missionComplete;
	public GameObject ObjectivePanel, GamePlayPanel, PausePanel, GameOverPanel, MissionCompletePanel;
	public string[] message;
	public Text missionBonusText, timeBonusText, totalScoreText, gameOverReasonText;
	public static string strGameOverReason;
	public float letterPause = 0.2f;
	private bool isMissionCompleteApear;
	public static bool isPauseOpen, isPauseClose;
	private string currentWord = string.Empty;
	public AudioClip[] typingSound;

	public Animator anim;
	public GameObject[] enemies;
 

	Animator enemyAnim;

	public Text txt_playerPosition;
	public Text go_txt_playerPosition;

 /// <summary>
 /// Lap count for the race, read by LapSystem both to show progress and to decide when the player
 /// has finished.
 /// </summary>
 public static  int rand;

	public  GameObject[] flags;
 
	
	/// <summary>
	/// While true, GameManager keeps the pause panel up and skips the end-of-race checks.
	/// </summary>
	public static bool pause = false;
 
	void OnEnable (){
	Invoke ("OnSounds", 1f);

			

		// A countryID of 1 to 8 shows flags[countryID - 1] and hides the other seven, so flags
		// needs at least eight entries; any other value, including the 0 of an unset key, leaves
		// every flag as it was.
		if (PlayerPrefs.GetInt ("countryID") == 1){
				
			flags [ 0].SetActive (true);
						flags [ 1].SetActive (false);
						flags [ 2].SetActive (false);
						flags [ 3].SetActive (false);
						flags [ 4].SetActive (false);
						flags [ 5].SetActive (false);
						flags [ 6].SetActive (false);
						flags [ 7].SetActive (false);
		}
		else if (PlayerPrefs.GetInt ("countryID") == 2){
				
			flags [ 0].SetActive (false);
			flags [ 1].SetActive (true);
			flags [ 2].SetActive (false);
			flags [ 3].SetActive (false);
			flags [ 4].SetActive (false);
			flags [ 5].SetActive (false);
			flags [ 6].SetActive (false);
			flags [ 7].SetActive (false);
		}
		else if (PlayerPrefs.GetInt ("countryID") == 3){
				
			flags [ 0].SetActive (false);
			flags [ 1].SetActive (false);
			flags [ 2].SetActive (true);
			flags [ 3].SetActive (false);
			flags [ 4].SetActive (false);
			flags [ 5].SetActive (false);
			flags [ 6].SetActive (false);
			flags [ 7].SetActive (false);
		}
		else if (PlayerPrefs.GetInt ("countryID") == 4){
				
			flags [ 0].SetActive (false);
			flags [ 1].SetActive (false);
			flags [ 2].SetActive (false);
			flags [ 3].SetActive (true);
			flags [ 4].SetActive (false);
			flags [ 5].SetActive (false);
			flags [ 6].SetActive (false);
			flags [ 7].SetActive (false);
		}
		else if (PlayerPrefs.GetInt ("countryID") == 5){
				
			flags [ 0].SetActive (false);
			flags [ 1].SetActive (false);
			flags [ 2].SetActive (false);
			flags [ 3].SetActive (false);
			flags [ 4].SetActive (true);
			flags [ 5].SetActive (false);
			flags [ 6].SetActive (false);
			flags [ 7].SetActive (false);
		}
		else if (PlayerPrefs.GetInt ("countryID") == 6){
				
			flags [ 0].SetActive (false);
			flags [ 1].SetActive (false);
			flags [ 2].SetActive (false);
			flags [ 3].SetActive (false);
			flags [ 4].SetActive (false);
			flags [ 5].SetActive (true);
			flags [ 6].SetActive (false);
			flags [ 7].SetActive (false);
		}
		else if (PlayerPrefs.GetInt ("countryID") == 7){
				
			flags [ 0].SetActive (false);
			flags [ 1].SetActive (false);
			flags [ 2].SetActive (false);
			flags [ 3].SetActive (false);
			flags [ 4].SetActive (false);
			flags [ 5].SetActive (false);
			flags [ 6].SetActive (true);
			flags [ 7].SetActive (false);
		}
		else if (PlayerPrefs.GetInt ("countryID") == 8){
				
			flags [ 0].SetActive (false);
			flags [ 1].SetActive (false);
			flags [ 2].SetActive (false);
			flags [ 3].SetActive (false);
			flags [ 4].SetActive (false);
			flags [ 5].SetActive (false);
			flags [ 6].SetActive (false);
			flags [ 7].SetActive (true);
		}




	}
	//Use this for initialization
	void Start () {


		anim = GameObject.FindWithTag("Player").GetComponent<Animator> ();

		// After this loop enemyAnim holds the last enemy's Animator; StopRacers fetches each
		// enemy's Animator again on its own.
		foreach (GameObject enemy in enemies) {
		
			enemyAnim = enemy.GetComponent<Animator>();

		}


		strGameOverReason = "You must tap  'Quickly'  to win the Race !!!";

		// Caps the stored level at 7: for example, a stored 8 is rewritten as 7 before the race
		// starts.
		if (PlayerPrefs.GetInt ("SelectLevel") >= 7) {
			PlayerPrefs.SetInt ("SelectLevel", 7);

		}
		PlayerPrefs.SetInt ("SelectDog", PlayerSelection_Script.BIKEIndex);
		// Time.timeScale survives scene loads, so it is put back to 1 here after a pause has left
		// it at 0.
		Time.timeScale = 1;
		pause = false;
		gameOver = false;
		missionComplete = false;
		isMissionCompleteApear = false;
		PlayerPrefs.SetInt ("missionComplete", 0);


		// Integer Random.Range excludes its upper bound, so free style races run 2, 3 or 4 laps;
		// championship rounds always run 2, and any other mode keeps the previous static value.
		if (LevelSelection_Script.modeSelection == "FreeStyle")
		{
			 rand = Random.Range (2, 5);

		} else if (LevelSelection_Script.modeSelection == "ChampionShip") {
			rand = 2;
		}

	
	}

	/// <summary>
	/// The checks run in the order pause, gameOver, missionComplete, so while paused neither end
	/// state touches the panels. The isMissionCompleteApear latch makes the half-second Invoke get
	/// scheduled only once per race instead of every frame.
	/// </summary>
	void GameManager(){
		if(pause){
			PausePanel.SetActive(true);
		}else if (gameOver) {
			PausePanel.SetActive(false);
			GamePlayPanel.SetActive(false);
			GameOverPanel.SetActive(true);
		} else if (missionComplete) {
			PausePanel.SetActive(false);
			GamePlayPanel.SetActive(false);
			if (!isMissionCompleteApear) {
				isMissionCompleteApear = true;
				Invoke("MissionCompleteDialogueApear", .5f);
			}

		}
	}

	void StopRacers(){

		



		// Turns off the player's and each enemy's animation driver scripts, then sets Final and
		// clears every stroke bool on their Animators.
		GameObject.FindWithTag("Player").GetComponent<PlayerAnimator> ().enabled= false;
		anim.SetBool ("Final", true);
		anim.SetBool ("Swimming", false);
		anim.SetBool ("Scuba swim", false);


		anim.SetBool ("Breast stroke", false);
		anim.SetBool ("Back stroke", false);
		anim.SetBool ("Butterfly", false);


		foreach (GameObject enemy in enemies) {

			enemy.GetComponent<AIAnimator> ().enabled = false;
			enemyAnim = enemy.GetComponent<Animator>();
			enemyAnim.SetBool ("Final", true);
			enemyAnim.SetBool ("Swimming", false);
			enemyAnim.SetBool ("Scuba swim", false);

			enemyAnim.SetBool ("Breast stroke", false);
			enemyAnim.SetBool ("Back stroke", false);
			enemyAnim.SetBool ("Butterfly", false);
		}


	}


	void MissionCompleteDialogueApear()
	{
 		Invoke ("StopRacers", 0f);
		Invoke("MissionCompleteShow", 2f);

		// Championship rounds 1 to 4 raise the stored round by one, which ChampionShip_Rounds uses
		// to unlock the next button; round 5 and free style races leave it unchanged.
		if (LevelSelection_Script.modeSelection == "ChampionShip"){

		   if(PlayerPrefs.GetInt ("round") == 1){
			   PlayerPrefs.SetInt ("round", 2);

		   }else if(PlayerPrefs.GetInt ("round") == 2){

			   PlayerPrefs.SetInt ("round", 3);


		   }else if(PlayerPrefs.GetInt ("round") == 3){
			   PlayerPrefs.SetInt ("round", 4);

		   }else if(PlayerPrefs.GetInt ("round") == 4){
			   PlayerPrefs.SetInt ("round", 5);
		   }

	   }
	}
	IEnumerator TypeText () {
		foreach (char letter in message[PlayerPrefs.GetInt("SelectLevel")].ToCharArray()) {
			currentWord += letter;

			if (!ActiveObjects.activewait)
			{
				if (currentWord.Length != message [PlayerPrefs.GetInt ("SelectLevel")].Length) { 
					Time.timeScale = 1;
				}
			}

			yield return 0;
			yield return new WaitForSeconds (letterPause);
		}
	}

	void MissionCompleteShow()
	{
		// Adds 200 for each win; Update shows the running total in totalScoreText every frame.
		PlayerPrefs.SetInt ("Reward", PlayerPrefs.GetInt ("Reward") + 200);

		MissionCompletePanel.SetActive(true);
	}

	void Update() {


		// The cast is applied before the multiplication, so an activationTime of 12.7 shows as
		// 120.
		timeBonusText.text = (int)BombDisposeTimer.activationTime * 10+ "";
		totalScoreText.text =  PlayerPrefs.GetInt ("Reward") + "";
		gameOverReasonText.text = strGameOverReason;
		GameManager ();

		if (gameOver || missionComplete) {
			// First place is written to one text, other places to a second; the else branch
			// gives "th" to 0 and to 4 and up.
			if (LapSystem.PlayerPosition == 1) {
				txt_playerPosition.text = LapSystem.PlayerPosition+ "st";
			}


			else if (LapSystem.PlayerPosition == 2) {
				go_txt_playerPosition.text = LapSystem.PlayerPosition  +"nd";
			}
			else if (LapSystem.PlayerPosition == 3) {
				go_txt_playerPosition.text = LapSystem.PlayerPosition  +"rd";
			}
			else
			{
				go_txt_playerPosition.text = LapSystem.PlayerPosition  +"th";
			}
		}
 

	 
	}

	/// <summary>
	/// The three panel checks are separate ifs, and GameObject.Find only returns active objects, so
	/// which branch runs depends on the panels showing at call time. The Pause branch activates
	/// PausePanel first, so the same call also enters the PausePanel block, where "Pause" matches
	/// no button.
	/// </summary>
	public void BtnController(string btnName)
	{
       if (GameObject.Find("GamePlayPanel") && btnName == "Pause")
		{
			isPauseOpen = true;
			GamePlayPanel.SetActive(false);
			PausePanel.SetActive(true);
			pause = true;
			// Freezes scaled time, including Invoke delays; Resume, and Restart or Menu from the
			// pause panel, set it back to 1.
			Time.timeScale = 0;
		}

		if(GameObject.Find("GameOverPanel"))
		{
			if (btnName == "Restart")
			{
				Time.timeScale = 1;
				LevelSelection_Script.loadedLevelName = "GamePlay";
				loadingPanel.SetActive (true);

			}
			else if (btnName == "Menu")
			{
				
				LevelSelection_Script.loadedLevelName = "Menu";
				loadingPanel.SetActive (true);
			}

			else if(btnName == "Video")
			{
			
				LevelSelection_Script.loadedLevelName = "Menu";
				loadingPanel.SetActive (true);
			}

		}

		if(GameObject.Find("PausePanel"))
		{

			isPauseOpen = true;
			if (btnName == "Resume") {
				pause = false;
				GamePlayPanel.SetActive (true);
				PausePanel.SetActive (false);
				Time.timeScale = 1;

			} else if (btnName == "Restart") {
				Time.timeScale = 1;
				LevelSelection_Script.loadedLevelName = "GamePlay";
				loadingPanel.SetActive (true);
			}

			else if(btnName == "Menu") {
				Time.timeScale = 1;
				LevelSelection_Script.loadedLevelName = "Menu";
				loadingPanel.SetActive (true);
			}
		}
		
		if(GameObject.Find("MissionCompletePanel"))
		{
		
			if(btnName == "Next")
			{
				Time.timeScale = 1;
				LevelSelection_Script.loadedLevelName = "GamePlay";
				loadingPanel.SetActive (true);
			}
			else if(btnName == "Menu")
			{
				LevelSelection_Script.loadedLevelName = "Menu";
				loadingPanel.SetActive (true);
			}
		}
	}
}
