/*
 * Drives the menu flow end to end through the Play helpers. Each test starts from a fresh Menu
 * scene, presses buttons by object and method name, advances simulated time with Wait or Hold, and
 * then checks which objects are active and what PlayerPrefs, static fields and the loaded scene
 * hold. The tests cover the main menu, country and bike selection, buying a bike with coins won in
 * a championship, mode selection, championship round locking, and the Loading object switching
 * scenes. Delayed transitions are bracketed by asserting the state just before and just after the
 * expected delay.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class MenuTests
{
	[Fact]
	public void J1_MainMenuButtons()
	{
		Scene("Menu");
		// Output captures Console text while Rate is pressed, so the store page the button opens
		// is checked as printed output.
		Assert.Contains("open https://play.google.com/store/apps/dev?id=DEVELOPER_ID", Output(() => Press("MainMenu", "BtnController", "Rate")));
		// An unrecognised argument must still count as a successful press, because the Press
		// helper asserts that Host.Press returned true.
		Press("MainMenu", "BtnController", "Unknown");
		Press("MainMenu", "BtnController", "Play");
		// The switch to country selection happens after more than 0.9 s and by 1.1 s: at 0.9 s the
		// main menu is still up, and 0.2 s later it and the title are gone.
		Wait(0.9f);
		Assert.True(On("MainMenu") && !On("CountrySelection"));
		Wait(0.2f);
		Assert.True(!On("MainMenu") && !On("MenuTitle") && On("CountrySelection"));

		// Scene clears PlayerPrefs and reloads, so each block below starts from the same state.
		Scene("Menu");
		Press("MainMenu", "Gellary");
		Assert.True(On("BikeSelection") && !On("MainMenu"));
		Scene("Menu");
		// Escape on the main menu quits; Scene reset Application.quit to false, so only this key
		// press can make it true.
		Host.Key(KeyCode.Escape);
		Assert.True(Application.quit);
	}

	[Fact]
	public void J2_CountryIsSavedAndShown()
	{
		ToBikes(3);
		// The chosen country is stored under countryID, and only its matching flag is shown on the
		// bike screen and again in the race GUI.
		Assert.Equal(3, PlayerPrefs.GetInt("countryID"));
		Assert.True(On("BikeSelection") && On("SelectionBikes") && !On("CountrySelection"));
		Assert.Equal(new[] { "Flag3" }, Get<PlayerSelection_Script>("BikeSelection").flags.Where(f => f.activeSelf).Select(f => f.name));
		ToModes();
		Press("ModeSelection", "FreeStyle");
		Press("ModeSelection", "FreeStyleAnim");
		// The short wait lets GamePlay load before the race GUI's flags are read.
		Wait(0.04f);
		Assert.Equal(new[] { "Flag3" }, Get<GuiController>("GameController").flags.Where(f => f.activeSelf).Select(f => f.name));
	}

	[Fact]
	public void J3_BikeSelection()
	{
		ToBikes();
		Wait(0.02f);
		Assert.Equal("0", Get<Text>("Reward").text);
		// Previous from the first bike wraps to index 3, the fourth bike, which costs 5000, so Buy
		// replaces Play.
		Press("BikeSelection", "BtnController", "Previous");
		Wait(0.02f);
		Assert.Equal(3, PlayerSelection_Script.BIKEIndex);
		Assert.True(On("Bike4") && !On("Bike1") && On("StaminaCard4") && !On("StaminaCard1"));
		Assert.Equal("Faster", Get<Text>("Info").text);
		Assert.Equal("Price: 5000$ ", Get<Text>("Price").text);
		Assert.True(On("BuyButton") && !On("PlayButton"));
		// Next from index 3 wraps back to index 0, the free bike.
		Press("BikeSelection", "BtnController", "Next");
		Wait(0.02f);
		Assert.Equal(0, PlayerSelection_Script.BIKEIndex);
		Assert.Equal("Slow", Get<Text>("Info").text);
		Assert.True(On("PlayButton") && !On("BuyButton") && On("Bike1") && !On("Bike4"));

		Press("BikeSelection", "BtnController", "Back");
		Assert.True(On("CountrySelection") && !On("BikeSelection") && !On("SelectionBikes"));
		// After returning to country selection and picking country 1 again, Escape from bike
		// selection goes back to the menu camera.
		Press("CountrySelection", "CountryButton", "1");
		Host.Key(KeyCode.Escape);
		Assert.True(!On("BikeSelection") && On("MenuCamera") && !On("SelectionCamera"));

		ToBikes();
		// Play on the bike screen uses the same delayed switch as the main menu: not done at 0.9
		// s, done by 1.1 s.
		Press("BikeSelection", "BtnController", "Play");
		Wait(0.9f);
		Assert.False(On("ModeSelection"));
		Wait(0.2f);
		Assert.True(On("ModeSelection") && !On("BikeSelection"));
	}

	[Fact]
	public void J4_BuyingABike()
	{
		ToBikes();
		Press("BikeSelection", "BtnController", "Next");
		// Host.Press is called directly because Play is expected to be refused on a locked bike,
		// which the Press helper would turn into a failure.
		Assert.False(Host.Press("BikeSelection", "BtnController", "Play"));
		Press("BikeSelection", "BtnController", "Buy");
		// With fresh PlayerPrefs there are no coins, so the purchase fails and a popup replaces
		// the bike screen.
		Assert.True(On("BuyFailedPopup") && !On("BuySuccessPopup") && !On("BikeSelection"));
		Press("BikeSelection", "BtnController", "buyBack");
		Assert.True(!On("BuyFailedPopup") && On("BikeSelection") && On("SelectionBikes"));
		// After buyBack the shown bike is free and playable even though isBIKE1Purchased stays 0.
		Assert.Equal(0, PlayerPrefs.GetInt("isBIKE1Purchased"));
		Assert.True(On("PlayButton") && !On("BuyButton") && Get<Text>("Price").text == "Price :   Free ");

		Press("BikeSelection", "BtnController", "Play");
		Wait(1.1f);
		Press("ModeSelection", "ChampionShip");
		Press("Championship", "Round1");
		// Holding for 16 s wins each race; Next moves on to the following round, and Menu after
		// the third race returns to the menu scene with 1200 coins in total.
		for (int race = 0; race < 3; race++) {
			Hold(16);
			Press("GameController", "BtnController", race < 2 ? "Next" : "Menu");
		}
		Wait(0.02f);
		Assert.Equal(1200, PlayerPrefs.GetInt("TotalCoins"));

		Press("MainMenu", "Gellary");
		Press("BikeSelection", "BtnController", "Next");
		Press("BikeSelection", "BtnController", "Buy");
		Assert.True(On("BuySuccessPopup") && !On("BikeSelection"));
		// The second bike costs 1000: the 1200 coins from the championship minus the price leave
		// 200.
		Assert.Equal(200, PlayerPrefs.GetInt("TotalCoins"));
		Press("BuySuccessPopup", "Back");
		Assert.True(!On("BuySuccessPopup") && On("BikeSelection") && On("SelectionBikes"));
		Press("BikeSelection", "BtnController", "Next");
		Wait(0.02f);
		Assert.True(On("PlayButton") && !On("BuyButton"));
	}

	[Fact]
	public void J5_ModeSelection()
	{
		ToBikes();
		ToModes();
		Wait(0.02f);
		// Entering mode selection stores 1 under GO1.
		Assert.Equal(1, PlayerPrefs.GetInt("GO1"));
		Press("ModeSelection", "Back");
		Assert.True(On("BikeSelection") && On("SelectionBikes") && !On("ModeSelection"));
		ToModes();
		Press("ModeSelection", "FreeStyle");
		Assert.True(On("Styles") && !On("Modes"));
		// ScobeSwim stores style 4 and loads GamePlay with modeSelection set to FreeStyle.
		Press("ModeSelection", "ScobeSwim");
		Wait(0.02f);
		Assert.Equal(4, PlayerPrefs.GetInt("style"));
		Assert.Equal(("GamePlay", "FreeStyle"), (Engine.scene, LevelSelection_Script.modeSelection));
	}

	[Fact]
	public void J6_ChampionshipRounds()
	{
		ToBikes();
		// round is set before mode selection opens so the championship screen reads it; with round
		// 3, Round1 and Quater Final are interactable while Round2, Semi Final and Final are not.
		PlayerPrefs.SetInt("round", 3);
		ToModes();
		Press("ModeSelection", "ChampionShip");
		Assert.True(On("Championship") && !On("Modes"));
		var pressable = new[] { "Round1", "Round2", "Quater Final", "Semi Final", "Final" }.Select(n => Get<Button>(n).interactable);
		Assert.Equal(new[] { true, false, true, false, false }, pressable);
		// A locked round's button press is reported as refused by Host.Press.
		Assert.False(Host.Press("Championship", "SemiFinal"));
		Press("Championship", "QuarerFinal");
		Wait(0.02f);
		// Starting the quarter final leaves round at 3 and loads GamePlay.
		Assert.Equal((3, "GamePlay"), (PlayerPrefs.GetInt("round"), Engine.scene));
	}

	[Fact]
	public void J7_LoadingObjects()
	{
		Scene("Menu");
		// Activating Loading loads whatever scene loadedLevelName names within one short wait, in
		// either direction.
		LevelSelection_Script.loadedLevelName = "GamePlay";
		Get("Loading").SetActive(true);
		Wait(0.02f);
		Assert.Equal("GamePlay", Engine.scene);
		LevelSelection_Script.loadedLevelName = "Menu";
		Get("Loading").SetActive(true);
		Wait(0.02f);
		Assert.Equal("Menu", Engine.scene);
	}
}
