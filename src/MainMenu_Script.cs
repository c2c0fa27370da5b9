/*
 * Runs the main menu. Start keeps the screen awake, restores the audio volume and clears the
 * shared race tally, and the Escape key quits. BtnController dispatches by button name: Play waits
 * one second before opening country selection and hiding the menu, Rate and More open a store
 * page, and unknown names do nothing.
 */
using UnityEngine;

public class  MainMenu_Script : MonoBehaviour {


	public GameObject Bi_CycleSelection;
	public GameObject Country_selection;
	public GameObject Menu;
	public GameObject selectionbikes;

	// Use this for initialization
	void Start()
	{
		
		AudioListener.volume = 1;

		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Knockout_Cycle.Counter = 0;
	}
 
 

	/// <summary>
	/// Hides this menu and shows Bi_CycleSelection at once.
	/// </summary>
	public void Gellary()
	{
		gameObject.SetActive(false);
		Bi_CycleSelection.SetActive(true);

	}
 



	void Update(){ 

		if (Input.GetKeyUp(KeyCode.Escape)){
			Application.Quit();
		}




	}
    
	/////////////////////////////////////////
	//***********BUTTON CONTROLLER***********//
	//***************************************// 
	public void BtnController(string btnName)
	{
		
		switch(btnName)
		{
			
				
			case "Play":
			Invoke("PlayButton", 1.0f); 
			   break;
			   
			case "Rate":
			   Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
			   break;
			
			case "More":
			   Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
			   break;
			  
			  default:
			   break;
		}
	}
	/////////////////// BUTTON CONTROLLER END/////////////////////////////////////////////////////////
	
 
 
	void PlayButton()
	{ 
		Country_selection.SetActive(true);
		Menu.SetActive(false);
		gameObject.SetActive(false);
 

		
	}
	 


}
