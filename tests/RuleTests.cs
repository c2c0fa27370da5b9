/*
 * Checks race rules both in small built scenes and through full races. Decide builds a trigger lap
 * line and two racers, crosses them a set number of times and reports the outcome; the other tests
 * cover the round cap, mission-complete coins and level unlocks, and which stroke Play_Animation
 * sets for each style.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class RuleTests
{
	static (bool won, bool lost, int place) Decide(int rivalCrossings)
	{
		GameObject player = null, rival = null;
		Build(() => {
			var line = new GameObject("LapLine");
			line.AddComponent<BoxCollider>().isTrigger = true;
			line.AddComponent<LapSystem>().Lapcounter = line.AddComponent<Text>();
			player = new GameObject("Player") { tag = "Player" };
			rival = new GameObject("Peggy_Changed (1)");
			foreach (var racer in new[] { player, rival }) {
				racer.AddComponent<BoxCollider>();
				racer.transform.position = new Vector3(5, 0, 0);
			}
		});
		// These statics keep their values between builds, so the lap count, result flags and mode
		// are set explicitly after the scene is built.
		GuiController.rand = 2;
		GuiController.gameOver = GuiController.missionComplete = false;
		LevelSelection_Script.modeSelection = "FreeStyle";
		// Cross moves a racer onto the line at the origin and back out, with a short wait after
		// each move so the lap system sees both.
		void Cross(GameObject racer)
		{
			racer.transform.position = Vector3.zero;
			Wait(0.02f);
			racer.transform.position = new Vector3(5, 0, 0);
			Wait(0.02f);
		}
		// The player crosses once, the rival the given number of times, and the player again only
		// if the race is not already lost.
		Cross(player);
		for (int i = 0; i < rivalCrossings; i++) Cross(rival);
		if (!GuiController.gameOver) Cross(player);
		return (GuiController.missionComplete, GuiController.gameOver, LapSystem.PlayerPosition);
	}

	[Fact]
	public void LapSystemDecidesTheRace()
	{
		// Five rival crossings still leave the player winning in first place; seven lose with
		// place 3, and nine lose with place 0.
		Assert.Equal((true, false, 1), Decide(5));
		Assert.Equal((false, true, 3), Decide(7));
		Assert.Equal((false, true, 0), Decide(9));
	}

	[Fact]
	public void ChampionshipWinMovesTheRoundUpToFive()
	{
		ToBikes();
		// Starting at round 4, winning the semifinal moves round to 5, and another win keeps it at
		// 5.
		PlayerPrefs.SetInt("round", 4);
		ToModes();
		Press("ModeSelection", "ChampionShip");
		Press("Championship", "SemiFinal");
		Wait(0.02f);
		Hold(16);
		Assert.Equal(5, PlayerPrefs.GetInt("round"));
		Press("GameController", "BtnController", "Next");
		Hold(16);
		Assert.True(GuiController.missionComplete);
		Assert.Equal(5, PlayerPrefs.GetInt("round"));
	}

	[Fact]
	public void MissionCompleteBonusAndLevels()
	{
		GameObject panel = null;
		Build(() => {
			panel = new GameObject("MissionCompletePanel");
			panel.SetActive(false);
			panel.AddComponent<MissionComplete>();
		});
		// With activationTime 12.7 and SelectLevel 3, opening the panel gives 920 coins, advances
		// SelectLevel to 4 and unlocks Level5.
		BombDisposeTimer.activationTime = 12.7f;
		PlayerPrefs.SetInt("SelectLevel", 3);
		panel.SetActive(true);
		Assert.Equal((920, 4, 1), (PlayerPrefs.GetInt("TotalCoins"), PlayerPrefs.GetInt("SelectLevel"), PlayerPrefs.GetInt("Level5")));
		panel.SetActive(false);
		// At SelectLevel 8 a second opening adds 1920 coins for 2840 in total and leaves
		// SelectLevel at 8.
		PlayerPrefs.SetInt("SelectLevel", 8);
		panel.SetActive(true);
		BombDisposeTimer.activationTime = 0;
		Assert.Equal((2840, 8), (PlayerPrefs.GetInt("TotalCoins"), PlayerPrefs.GetInt("SelectLevel")));
		// Loading GamePlay afterwards lowers SelectLevel from 8 to 7.
		Engine.Load("GamePlay");
		Wait(0.02f);
		Assert.Equal(7, PlayerPrefs.GetInt("SelectLevel"));
	}

	[Fact]
	public void PlayAnimationSetsOneStroke()
	{
		// Expected bool for each style index; style 0 leaves the pref unset, and both it and style
		// 5 expect Swimming. After 3.4 s exactly that one of the stroke bools and Idle must be
		// true.
		string[] strokes = { "Swimming", "Butterfly", "Back stroke", "Breast stroke", "Scuba swim", "Swimming" };
		for (int style = 0; style < strokes.Length; style++) {
			Animator animator = null;
			Build(() => {
				animator = new GameObject("Player").AddComponent<Animator>();
				animator.gameObject.AddComponent<Play_Animation>();
			});
			if (style > 0) PlayerPrefs.SetInt("style", style);
			Wait(3.4f);
			Assert.Equal(new[] { strokes[style] }, strokes.Skip(1).Append("Idle").Where(animator.GetBool));
		}
	}
}
