/*
 * Handles the choice of mode and style before a race. Free style opens the style panel, and each
 * style button stores a "style" number from 1 to 5, names GamePlay as the scene to load and shows
 * the loading panel. Championship names GamePlay and shows the Tourni panel instead.
 * loadedLevelName and modeSelection are static, so they outlive the scene change and are read by
 * Loading, GuiController, LapSystem and Knockout_Cycle.
 */
using UnityEngine;
using UnityEngine.UI;

public class   LevelSelection_Script : MonoBehaviour {

	public GameObject loading;

	public GameObject Tourni;
	 

	public GameObject DogSelection;
	public GameObject SelectMode;

	public static string loadedLevelName;
	public static string modeSelection;


	public  GameObject selectionbikes;

	public  GameObject SelectModeStyles;

	// Use this for initialization
	void Start () {
		 

	}
	
	// Update is called once per frame
	void Update () {
		// Runs every frame and sets one of the keys GO1 to GO5 for BIKEIndex 0 to 4; any other
		// index sets nothing.
		if (PlayerSelection_Script.BIKEIndex == 0) {
			PlayerPrefs.SetInt ("GO1", 1);
		} else if (PlayerSelection_Script.BIKEIndex == 1) {
			PlayerPrefs.SetInt ("GO2", 1);
		} else if (PlayerSelection_Script.BIKEIndex == 2) {
			Debug.Log ("eade");
			PlayerPrefs.SetInt ("GO3", 1);
		}else if (PlayerSelection_Script.BIKEIndex == 3) {
			PlayerPrefs.SetInt ("GO4", 1);
		}else if (PlayerSelection_Script.BIKEIndex == 4) {
			PlayerPrefs.SetInt ("GO5", 1);
		}
	}

  
	/// <summary>
	/// Returns to dog selection by showing it and selectionbikes and hiding this panel.
	/// </summary>
	public void Back(){
		DogSelection.SetActive (true);
		gameObject.SetActive(false); 
		selectionbikes.SetActive (true);
	
	}

  

	public void FreeStyle()
	{
		SelectModeStyles.SetActive (true);
		modeSelection = "FreeStyle";
		SelectMode.SetActive (false);
	}

	public void ChampionShip()
	{
		modeSelection = "ChampionShip";
		loadedLevelName = "GamePlay";
		Tourni.SetActive (true);
		SelectMode.SetActive (false);
	}

	 
	public void ButterFly(){

		PlayerPrefs.SetInt ("style", 1);
		
		SelectModeStyles.SetActive (false);

		loadedLevelName = "GamePlay";
		loading.SetActive (true);
	} 

	public void BackStroke(){

		PlayerPrefs.SetInt ("style", 2);
		
		SelectModeStyles.SetActive (false);

		loadedLevelName = "GamePlay";
		loading.SetActive (true);
	} 

	public void BreastStroke(){

		PlayerPrefs.SetInt ("style", 3);
		
		SelectModeStyles.SetActive (false);

		loadedLevelName = "GamePlay";
		loading.SetActive (true);
	} 

	public void ScobeSwim(){

		PlayerPrefs.SetInt ("style", 4);
		
		SelectModeStyles.SetActive (false);

		loadedLevelName = "GamePlay";
		loading.SetActive (true);
	} 

	public void FreeStyleAnim(){
		
		PlayerPrefs.SetInt ("style", 5);
		SelectModeStyles.SetActive (false);

		loadedLevelName = "GamePlay";
		loading.SetActive (true);
	}
		
}
