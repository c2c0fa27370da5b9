/*
 * Drives the championship round menu from a persistent PlayerPrefs value "round" (1 to 5) that
 * decides which of five round buttons can be pressed. Awake finds the buttons by scene name and
 * locks all but round 1, then Start unlocks the one matching the stored round; GuiController
 * raises that value after each won round. Pressing a round button stores its number, names
 * GamePlay as the scene to load and shows the loading panel.
 */
using UnityEngine;
using UnityEngine.UI;


public class ChampionShip_Rounds : MonoBehaviour {


	/// <summary>
	/// Filled by exact GameObject name in Awake; GameObject.Find only sees active objects, so a
	/// renamed or inactive object leaves a field null and the GetComponent calls below throw.
	/// </summary>
	private GameObject round1;
	private GameObject round2;
	private GameObject quarterfinal;
	private GameObject semi;
	private GameObject finale;
	
 	public GameObject loading;

	public GameObject Button;
	public GameObject Buttona;
	public GameObject Buttonb;
	public GameObject Buttonc;
	public GameObject Buttond;



	void Awake ()
	{
		round1	 = GameObject.Find ("Round1"); 
		round2 	 = GameObject.Find ("Round2"); 
		quarterfinal= GameObject.Find ("Quater Final"); 
		semi	 =  GameObject.Find ("Semi Final"); 
		finale	 =  GameObject.Find ("Final"); 



		// Round 1 stays unlocked whatever is stored, so with round 3 stored both round 1 and the
		// quarter final button end up pressable.
		round1.GetComponent<Button>().interactable =  true;
		round2.GetComponent<Button>().interactable =  false;
		quarterfinal.GetComponent<Button>().interactable =  false;
		semi.GetComponent<Button>().interactable =  false;
		finale.GetComponent<Button>().interactable =  false;
 
		Buttona.GetComponent<Button>().interactable =  false;
		Buttonb.GetComponent<Button>().interactable =  false;
		Buttonc.GetComponent<Button>().interactable =  false;
		Buttond.GetComponent<Button>().interactable =  false;

	 

	round1.GetComponent<Animator>().enabled =  true;
	round2.GetComponent<Animator>().enabled =  true;
	quarterfinal.GetComponent<Animator>().enabled =  true;
	semi.GetComponent<Animator>().enabled =  true;
	finale.GetComponent<Animator>().enabled =  true;
 

	
	
			// A missing key reads as 0, so a first run starts the championship at round 1.
			if (PlayerPrefs.GetInt ("round") == 0) {
			PlayerPrefs.SetInt ("round", 1);
		}
			
	
}

void Start () {
		
		if (PlayerPrefs.GetInt ("round") == 1) {
				round1.GetComponent<Button>().interactable =  true;
				round1.GetComponent<Animator>().enabled =  true;
		}



			
	
	
		
		if (PlayerPrefs.GetInt ("round") == 2) {
				   round2.GetComponent<Button>().interactable =  true;
			round2.GetComponent<Animator>().enabled =  true;
		}
		
		if (PlayerPrefs.GetInt ("round") == 3) {
				   quarterfinal.GetComponent<Button>().interactable =  true;
			quarterfinal.GetComponent<Animator>().enabled =  true;
		}
		
		if (PlayerPrefs.GetInt ("round") ==4) {
				  semi.GetComponent<Button>().interactable =  true;
			semi.GetComponent<Animator>().enabled =  true;
		}
		
		if (PlayerPrefs.GetInt ("round") == 5) {
				   finale.GetComponent<Button>().interactable =  true;
			finale.GetComponent<Animator>().enabled =  true;
		}
		
		}


	public void Round1() {

		// Each handler overwrites "round", so choosing Round1 while 4 is stored brings the saved
		// progress back to 1.
		PlayerPrefs.SetInt ("round", 1);

		LevelSelection_Script.loadedLevelName = "GamePlay";

		loading.SetActive (true);
	}


	public void Round2() {

		PlayerPrefs.SetInt ("round", 2);

		LevelSelection_Script.loadedLevelName = "GamePlay";

		loading.SetActive (true);
	}

	public void QuarerFinal() {

		PlayerPrefs.SetInt ("round", 3);

		LevelSelection_Script.loadedLevelName = "GamePlay";

		loading.SetActive (true);
	}

	public void SemiFinal() {

		PlayerPrefs.SetInt ("round", 4);

		LevelSelection_Script.loadedLevelName = "GamePlay";

		loading.SetActive (true);
	}

	public void Final() {

		PlayerPrefs.SetInt ("round", 5);

		LevelSelection_Script.loadedLevelName = "GamePlay";

		loading.SetActive (true);
	}
}
