/*
 * Drives a selection screen that cycles through bike entries, showing one mesh with its stamina
 * panel, price, description and either a Play or a Buy button. The chosen entry lives in the
 * static BIKEIndex, which outlives this object and is read by PlayerCycleActive. Ownership is
 * stored in PlayerPrefs under keys made of "isBIKE", the index and "Purchased", where 1 means
 * owned. Buying checks "TotalCoins" against the price and passes the price to buyPopUP.BIKECost
 * before showing the success popup. Enabling the screen resets the index to 0, and disabling it
 * switches back to the second camera.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerSelection_Script : MonoBehaviour
{
	public GameObject maincam;
	public GameObject secondcam;

	public GameObject buyButton;
	public  GameObject playButton;
	public GameObject dogSelection;
	public GameObject buyPopUpSuccess;
	public GameObject buyPopUpFailed;
	public GameObject levelSelection;

	public GameObject MyCamera;

	public string animation_name;

	public string zoneId;

	public GameObject[] BIKEMeshObjs;
	public GameObject[] Stamina_properties;

	public GameObject selectionbikes;
	public GameObject Country_selection;

	public GameObject Menu;

	/// <summary>
	/// Static, so the selection carries over into other scripts and scenes; OnEnable resets it to
	/// 0.
	/// </summary>
	public static int BIKEIndex = 0;
	
	public Text BIKEPriceDisplayText;
	public Text headingText;
	public Text totalScore;
	public Text infoText;

	public GameObject[] flags;

	public GameObject coins;

	void Awake()
	{
		// Invoke timers such as the 1 s Play delay run on scaled time and would never fire at
		// timeScale 0.
		Time.timeScale = 1;
	}

	void OnDisable()
	{
		maincam.SetActive(false);
		secondcam.SetActive(true);


	}


	void OnEnable() {

		maincam.SetActive(true);
		secondcam.SetActive(false);
		BIKEIndex=0;

		// countryID values 1 to 8 each show only the matching entry of flags[0] to flags[7]; any
		// other value, including 0 for a key never saved, leaves the flags as they were.
		if (PlayerPrefs.GetInt ("countryID") == 1) {
			flags[0].SetActive(true);
			flags[1].SetActive(false);
			flags[2].SetActive(false);
			flags[3].SetActive(false);
			flags[4].SetActive(false);
			flags[5].SetActive(false);
			flags[6].SetActive(false);
			flags[7].SetActive(false);
		}
		
		if (PlayerPrefs.GetInt ("countryID") == 2) {
			flags[0].SetActive(false);
			flags[1].SetActive(true);
			flags[2].SetActive(false);
			flags[3].SetActive(false);
			flags[4].SetActive(false);
			flags[5].SetActive(false);
			flags[6].SetActive(false);
			flags[7].SetActive(false);
		}
		if (PlayerPrefs.GetInt ("countryID") == 3) {
			flags[0].SetActive(false);
			flags[1].SetActive(false);
			flags[2].SetActive(true);
			flags[3].SetActive(false);
			flags[4].SetActive(false);
			flags[5].SetActive(false);
			flags[6].SetActive(false);
			flags[7].SetActive(false);
		}
		
		if (PlayerPrefs.GetInt ("countryID") == 4) {
			flags[0].SetActive(false);
			flags[1].SetActive(false);
			flags[2].SetActive(false);
			flags[3].SetActive(true);
			flags[4].SetActive(false);
			flags[5].SetActive(false);
			flags[6].SetActive(false);
			flags[7].SetActive(false);
		}
		
		if (PlayerPrefs.GetInt ("countryID") == 5) {
			flags[0].SetActive(false);
			flags[1].SetActive(false);
			flags[2].SetActive(false);
			flags[3].SetActive(false);
			flags[4].SetActive(true);
			flags[5].SetActive(false);
			flags[6].SetActive(false);
			flags[7].SetActive(false);
		}
		
		if (PlayerPrefs.GetInt ("countryID") == 6) {
			flags[0].SetActive(false);
			flags[1].SetActive(false);
			flags[2].SetActive(false);
			flags[3].SetActive(false);
			flags[4].SetActive(false);
			flags[5].SetActive(true);
			flags[6].SetActive(false);
			flags[7].SetActive(false);
		}
		
		if (PlayerPrefs.GetInt ("countryID") == 7) {
			flags[0].SetActive(false);
			flags[1].SetActive(false);
			flags[2].SetActive(false);
			flags[3].SetActive(false);
			flags[4].SetActive(false);
			flags[5].SetActive(false);
			flags[6].SetActive(true);
			flags[7].SetActive(false);
		}
		if (PlayerPrefs.GetInt ("countryID") == 8) {
			flags[0].SetActive(false);
			flags[1].SetActive(false);
			flags[2].SetActive(false);
			flags[3].SetActive(false);
			flags[4].SetActive(false);
			flags[5].SetActive(false);
			flags[6].SetActive(false);
			flags[7].SetActive(true);
		}
		
		PlayerPrefs.SetInt("GO1",0);
		PlayerPrefs.SetInt("GO2",0);
		PlayerPrefs.SetInt("GO3",0);
		PlayerPrefs.SetInt("GO4",0);
		PlayerPrefs.SetInt("GO5",0);
		
		// dogSelection is this same object, so hiding it for a popup also runs OnDisable and
		// switches cameras.
		dogSelection = this.gameObject;
		
		// BIKEIndex was set to 0 above, so this shows the free entry's info and buttons.
		if (BIKEIndex == 0) {
			showBIKEINFO();
			return;
		}
		
		if(PlayerPrefs.GetInt("isBIKE"+BIKEIndex+"Purchased",0) == 1)
		{
			playButton.SetActive(true);
			buyButton.SetActive(false);
			selectionbikes.SetActive(true);
			
		}
		else
		{
			buyButton.SetActive(true);
			playButton.SetActive(false);
			selectionbikes.SetActive(true);
			
		} 
		Invoke("HidePopups",0.3f);
	}

	/// <summary>
	/// Hides the two popups by shrinking their RectTransforms to zero; GameObject.Find only finds
	/// active objects, so they must be active when this runs.
	/// </summary>
	void HidePopups(){
		GameObject.Find("failvideo").GetComponent<RectTransform>().localScale = new Vector2 (0f,0f);
		GameObject.Find("congo").GetComponent<RectTransform>().localScale = new Vector2 (0f,0f);


	}
	void Update()
	{
	// Refreshed every frame from the "Reward" preference; concatenating string.Empty turns the int
	// into text.
	totalScore.text =  PlayerPrefs.GetInt ("Reward") + string.Empty;
		

		if(Input.GetKeyUp(KeyCode.Escape))
		{
			// Deactivating this object runs OnDisable, which turns maincam off and secondcam on.
			this.gameObject.SetActive(false);

		}
		// Runs every frame so that only the mesh and stamina panel for the current index stay
		// visible; indices above 3 match no branch and change nothing.
		if ( BIKEIndex == 0)
		{
			
			BIKEMeshObjs[0].SetActive(true);
			BIKEMeshObjs[1].SetActive(false);
			BIKEMeshObjs[2].SetActive(false);
			BIKEMeshObjs[3].SetActive(false);
			
			Stamina_properties[0].SetActive(true);
			Stamina_properties[1].SetActive(false);
			Stamina_properties[2].SetActive(false);
			Stamina_properties[3].SetActive(false);
			
		}
		else if( BIKEIndex == 1)
		{
			BIKEMeshObjs[1].SetActive(true);
			BIKEMeshObjs[2].SetActive(false);
			BIKEMeshObjs[3].SetActive(false);
			BIKEMeshObjs[0].SetActive(false);
			
			Stamina_properties[0].SetActive(false);
			Stamina_properties[1].SetActive(true);
			Stamina_properties[2].SetActive(false);
			Stamina_properties[3].SetActive(false);

           
		}
		else if( BIKEIndex == 2)
		{
			BIKEMeshObjs[2].SetActive(true);
			BIKEMeshObjs[3].SetActive(false);
			BIKEMeshObjs[1].SetActive(false);
			BIKEMeshObjs[0].SetActive(false);
			
			Stamina_properties[0].SetActive(false);
			Stamina_properties[1].SetActive(false);
			Stamina_properties[2].SetActive(true);
			Stamina_properties[3].SetActive(false);
			
		}
			else if( BIKEIndex == 3)
			{
				BIKEMeshObjs[3].SetActive(true);
				BIKEMeshObjs[2].SetActive(false);
				BIKEMeshObjs[1].SetActive(false);
				BIKEMeshObjs[0].SetActive(false);
				
				Stamina_properties[0].SetActive(false);
				Stamina_properties[1].SetActive(false);
				Stamina_properties[2].SetActive(false);
				Stamina_properties[3].SetActive(true);
				
			}

		// Index 0 is free, so its buttons come only from showBIKEINFO; paid entries follow their
		// stored purchase flag every frame.
		if(BIKEIndex > 0)
		{
			if(PlayerPrefs.GetInt("isBIKE"+BIKEIndex+"Purchased") == 1)
			{
				playButton.SetActive(true);
				buyButton.SetActive(false);
			}
			else 
			{
				playButton.SetActive(false);
				buyButton.SetActive(true);
			}



		}








	}

	public void BtnController(string btnName)
	{

		switch(btnName)
		{
		case "Next":
			showNextBIKE();
			break;

		case "Previous":
			showPreviousBIKE();
			break;

		case "Play":
			// Play waits one second before hiding this screen and opening level selection.
			Invoke("PlayButton",1f);

				break;

		case "Buy":
			purchaseBIKEs();
			break;

		case "WatchVedio":
			
			break;
		// Closes the not-enough-coins popup and brings this screen back; names not listed in the
		// switch do nothing.
		case "buyBack":
			buyPopUpFailed.SetActive(false);
			dogSelection.SetActive(true);
				selectionbikes.SetActive(true);

			break;
		case "Back":

    
		  this.gameObject.SetActive(false);
			selectionbikes.SetActive(false);
			Country_selection.SetActive(true);
			break;







		}
	}

	void PlayButton()
	{
		levelSelection.SetActive(true);
		selectionbikes.SetActive(false);
		this.gameObject.SetActive(false);
	}



	void showNextBIKE()
	{
		BIKEIndex++;
		
		// Wraps past the end: with four meshes, index 3 goes to 0.
		if(BIKEIndex > (BIKEMeshObjs.Length - 1) )
		{
			BIKEIndex = 0;
		}//If
		
		for(int i=0 ;i <= BIKEMeshObjs.Length - 1; i++)
		{
		}//For
		
		// Only the new mesh is switched on here; Update hides the others on the next frame.
		BIKEMeshObjs[BIKEIndex].SetActive(true);
		
		showBIKEINFO();
	}

	void showPreviousBIKE()
	{
		
		BIKEIndex--;
		
		if(BIKEIndex < 0)
		{
			// Wraps below zero: with four meshes, index 0 goes to 3.
			BIKEIndex = (BIKEMeshObjs.Length - 1);
		}
		
		for(int i=0 ;i <= BIKEMeshObjs.Length - 1; i++)
		{
		}
		
		BIKEMeshObjs[BIKEIndex].SetActive(true);
		
		showBIKEINFO();
	}

	void showBIKEINFO()
	{
		switch(BIKEIndex)
		{

		case 0:	animation_name="dog1";
			infoText.text = "Slow";
			BIKEPriceDisplayText.text = "Price :   Free " ;
				playButton.SetActive(true);
				buyButton.SetActive(false);
			break;
		case 1: animation_name="dog2";infoText.text = " Moderate";
				BIKEPriceDisplayText.text = "Price: 1000$ ";
				// A missing purchase key reads as 0 through the default argument, so unowned
				// entries show Buy.
				if(PlayerPrefs.GetInt("isBIKE"+BIKEIndex+"Purchased",0) == 1)
				{
					playButton.SetActive(true);
					buyButton.SetActive(false);
				}
				else 
				{
					buyButton.SetActive(true);
					playButton.SetActive(false);
				}
			break;
		case 2: animation_name="dog3";infoText.text = "Fast";
				BIKEPriceDisplayText.text = "Price: 3000$ ";
				if(PlayerPrefs.GetInt("isBIKE"+BIKEIndex+"Purchased",0) == 1)
				{
					playButton.SetActive(true);
					buyButton.SetActive(false);
				}
				else 
				{
					buyButton.SetActive(true);
					playButton.SetActive(false);
				}
			break;
			case 3: animation_name="dog4";infoText.text = "Faster";
				BIKEPriceDisplayText.text = "Price: 5000$ ";
				if(PlayerPrefs.GetInt("isBIKE"+BIKEIndex+"Purchased",0) == 1)
				{
					playButton.SetActive(true);
					buyButton.SetActive(false);
				}
				else 
				{
					buyButton.SetActive(true);
					playButton.SetActive(false);
				}
				break;
		}
	}

	void purchaseBIKEs()
	{
		// Prices checked here are 1000, 3000, 5000 and 10000 for indices 1 to 4; index 0 matches
		// no case, so Buy does nothing for it.
		switch(BIKEIndex)
		{
		case 1:
			if(PlayerPrefs.GetInt("TotalCoins") >= 1000)
			{
				// The price goes to buyPopUP through its static BIKECost field before the popup is
				// shown.
				buyPopUP.BIKECost = 1000;
                buyPopUpSuccess.SetActive(true);
                dogSelection.SetActive(false);

			}
			else
			{
				buyPopUpFailed.SetActive(true);
				dogSelection.SetActive(false);
			}
			break;




		case 2:
			if(PlayerPrefs.GetInt("TotalCoins") >= 3000)
			{
				buyPopUP.BIKECost = 3000;
				buyPopUpSuccess.SetActive(true);
				dogSelection.SetActive(false);

			}
			else
			{
				buyPopUpFailed.SetActive(true);
				dogSelection.SetActive(false);
			}
			break;
		case 3:
			if(PlayerPrefs.GetInt("TotalCoins") >= 5000)
			{
				buyPopUP.BIKECost = 5000;
				buyPopUpSuccess.SetActive(true);
				dogSelection.SetActive(false);

			}
			else
			{
				buyPopUpFailed.SetActive(true);
				dogSelection.SetActive(false);
			}
			break;
		case 4:
			if(PlayerPrefs.GetInt("TotalCoins") >= 10000)
			{
				buyPopUP.BIKECost = 10000;
				buyPopUpSuccess.SetActive(true);
				dogSelection.SetActive(false);

			}
			else
			{
				buyPopUpFailed.SetActive(true);
				dogSelection.SetActive(false);
			}
			break;

		}
	}

	void HideCoins()
	{
		coins.SetActive(false);
	}

	/// <summary>
	/// Shows the coins object for one second, then HideCoins hides it.
	/// </summary>
	void CoinSpawner(){

		coins.SetActive(true);
		Invoke("HideCoins",1f);
	}
}
