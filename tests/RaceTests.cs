/*
 * Plays races in the GamePlay scene and checks timing, movement and results: the countdown,
 * touch-driven riding and stamina, rival speeds, laps and finishing place, end-of-race panels and
 * rewards, pause and restart, camera placement, the start gate and ad calls. Several tests pass a
 * callback to Host.Run that is checked as simulated time advances, recording the first time a
 * condition holds so that gaps between events can be measured.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class RaceTests
{
	[Fact]
	public void J8_RaceStart()
	{
		FreeStyleRace("BackStroke", 2);
		// t0 marks the race scene start; countdownAt and styleAt stay 0 until first seen, so 0
		// means not yet observed.
		float t0 = Time.time, countdownAt = 0, styleAt = 0;
		var player = Get("Player").transform;
		var rival = Get("Peggy_Changed (1)").transform;
		var start = (player.position, rival.position);
		var labels = new List<string>();
		Host.Run(5, false, () => {
			// Only labels that differ from the last recorded one are added, so a label shown on
			// many frames is recorded once.
			labels.AddRange(Engine.labels.Where(l => labels.LastOrDefault() != l));
			if (countdownAt == 0 && On("3-2-1-GO")) countdownAt = Time.time - t0;
			if (styleAt == 0 && Get<Animator>("Player").GetBool("Back stroke")) styleAt = Time.time - t0;
			// Until GO is shown, neither the player nor the rival may leave its start position.
			if (labels.LastOrDefault() != " GO!! ") Assert.Equal(start, (player.position, rival.position));
		});
		Assert.Equal(new[] { "3", "2", "1", " GO!! " }, labels);
		Assert.NotEqual(start, (player.position, rival.position));
		// The countdown appears about 1 s after the start, and the back stroke bool is set about
		// 3.4 s in.
		Assert.InRange(countdownAt, 1, 1.03);
		Assert.InRange(styleAt, 3.37, 3.41);
		Assert.Equal(new[] { true, false, false, false }, Get<PlayerCycleActive>("Player").PlayerCycle.Select(b => b.activeSelf));
		Assert.Equal(new[] { "Flag2" }, Get<GuiController>("GameController").flags.Where(f => f.activeSelf).Select(f => f.name));
		// The lap count is drawn between 2 and 4, and the counter starts at 0 of that count.
		Assert.InRange(GuiController.rand, 2, 4);
		Assert.Equal("0/" + GuiController.rand, Get<Text>("LapCounter").text);
	}

	[Fact]
	public void J9_RidingWithTheTouch()
	{
		FreeStyleRace();
		Wait(4.1f);
		var rider = Get<PlayerAnimator>("Player");
		// passedTime is compared over a held and a released stretch; more buttons light up the
		// longer the touch is held.
		float before = rider.passedTime;
		Hold(0.5f);
		int litEarly = rider.buttonArray.Count(b => b.activeSelf);
		Hold(1.5f);
		float held = rider.passedTime - before;
		Assert.True(litEarly < rider.buttonArray.Count(b => b.activeSelf));
		Assert.InRange(Get("StaminaStrip").transform.localScale.x, 1.99f, 1.99999f);
		before = rider.passedTime;
		Wait(2);
		Assert.True(held > rider.passedTime - before);
		// Setting counter to 3.86 and then holding briefly lights every button.
		rider.counter = 3.86f;
		Hold(0.02f);
		Assert.All(rider.buttonArray, b => Assert.True(b.activeSelf));
		// The crowd audio starts off and is enabled within the next 6 s.
		Assert.False(Get<AudioSource>("Crowd").enabled);
		Wait(6);
		Assert.True(Get<AudioSource>("Crowd").enabled);
	}

	[Fact]
	public void J10_RivalsRideFromGo()
	{
		ChampionshipRace();
		var rivals = Enumerable.Range(1, 5).Select(i => Get<AIAnimator>("Peggy_Changed (" + i + ")")).ToArray();
		Wait(3.9f);
		// Rivals stay still until GO at about 4 s; over the next second each one's passedTime
		// grows by its speed plus 0.002, to three decimal places, and ends 48 to 50.01 units from
		// the origin.
		Assert.All(rivals, r => Assert.Equal(0, r.passedTime));
		Wait(0.2f);
		var before = rivals.Select(r => r.passedTime).ToArray();
		Wait(1);
		for (int i = 0; i < 5; i++) {
			Assert.Equal(rivals[i].speed + 0.002f, rivals[i].passedTime - before[i], 3);
			Assert.InRange(rivals[i].transform.position.magnitude, 48, 50.01);
		}
	}

	[Fact]
	public void J11_LapsAndPlace()
	{
		ChampionshipRace();
		// The championship race has two laps: the first is done after 10 s of holding, the second
		// by 13 s, with the player in first place.
		Hold(10);
		Assert.Equal("1/2", Get<Text>("LapCounter").text);
		Hold(3);
		Assert.Equal("2/2", Get<Text>("LapCounter").text);
		Assert.True(GuiController.missionComplete && !GuiController.gameOver);
		Assert.Equal(1, LapSystem.PlayerPosition);
	}

	[Fact]
	public void J12_KnockedOutRivalStaysHidden()
	{
		ToBikes();
		// Winning Round2 and pressing Next starts the next race, where Rival model 1 is hidden
		// while Rival model 4 and the first rival object stay active.
		PlayerPrefs.SetInt("round", 2);
		ToModes();
		Press("ModeSelection", "ChampionShip");
		Press("Championship", "Round2");
		Wait(0.02f);
		Hold(16);
		Press("GameController", "BtnController", "Next");
		Wait(0.06f);
		Assert.False(On("Rival model 1"));
		Assert.True(On("Rival model 4") && On("Peggy_Changed (1)"));
	}

	[Fact]
	public void J13_RaceEnd()
	{
		ChampionshipRace();
		var gui = Get<GuiController>("GameController");
		float decidedAt = 0, panelAt = 0;
		Host.Run(16, true, () => {
			if (decidedAt == 0 && GuiController.missionComplete) decidedAt = Time.time;
			if (panelAt == 0 && On("MissionCompletePanel")) panelAt = Time.time;
		});
		// The mission complete panel appears about 2.5 s after the win is decided.
		Assert.InRange(panelAt - decidedAt, 2.45, 2.55);
		Assert.False(Get<PlayerAnimator>("Player").enabled);
		Assert.All(gui.enemies, e => Assert.False(e.GetComponent<AIAnimator>().enabled));
		Assert.Equal("1st", gui.txt_playerPosition.text);
		Assert.Null(gui.go_txt_playerPosition.text);
		// A win stores 200 as Reward and raises round from 1 to 2.
		Assert.Equal((200, 2), (PlayerPrefs.GetInt("Reward"), PlayerPrefs.GetInt("round")));

		Press("GameController", "BtnController", "Next");
		// In the following race nothing is held for 30 s, so the race is lost in 4th place with
		// the tap-quickly reason.
		Wait(30);
		gui = Get<GuiController>("GameController");
		Assert.True(On("GameOverPanel") && !On("GamePlayPanel"));
		Assert.Equal("You must tap  'Quickly'  to win the Race !!!", gui.gameOverReasonText.text);
		Assert.Equal("4th", gui.go_txt_playerPosition.text);
	}

	[Fact]
	public void J14_RaceButtons()
	{
		FreeStyleRace();
		// objects[0] identifies the scene instance: Next in FreeStyle keeps it, while Restart
		// replaces it.
		var scene = Engine.objects[0];
		Press("GameController", "BtnController", "Next");
		Wait(0.1f);
		Assert.Same(scene, Engine.objects[0]);
		Press("GameController", "BtnController", "Pause");
		float pausedAt = Time.time;
		Wait(1);
		Assert.True(On("PausePanel") && !On("GamePlayPanel"));
		// Pause sets timeScale to 0, so Time.time does not move during the one-second wait.
		Assert.Equal((0f, pausedAt), (Time.timeScale, Time.time));
		Press("GameController", "BtnController", "Resume");
		Assert.True(!On("PausePanel") && On("GamePlayPanel") && Time.timeScale == 1);
		Press("GameController", "BtnController", "Pause");
		Press("GameController", "BtnController", "Restart");
		Wait(0.02f);
		Assert.Equal("GamePlay", Engine.scene);
		Assert.NotSame(scene, Engine.objects[0]);
		Press("GameController", "BtnController", "Pause");
		Press("GameController", "BtnController", "Menu");
		Wait(0.02f);
		// Leaving through Menu loads the menu scene and puts timeScale back to 1.
		Assert.Equal(("Menu", 1f), (Engine.scene, Time.timeScale));
	}

	[Fact]
	public void J15_RewardForAWin()
	{
		ChampionshipRace();
		Hold(16);
		Assert.True(On("MissionCompletePanel"));
		// One championship win gives 200 coins, sets SelectLevel to 1 and unlocks Level2.
		Assert.Equal((200, 1, 1), (PlayerPrefs.GetInt("TotalCoins"), PlayerPrefs.GetInt("SelectLevel"), PlayerPrefs.GetInt("Level2")));
	}

	[Fact]
	public void J16_CameraFollowsTheBike()
	{
		FreeStyleRace();
		Hold(7);
		var camera = Get("RaceCamera").transform;
		var bike = Get("PlayerBike1").transform;
		Assert.Same(bike, Get<SmoothFollow>("RaceCamera").target);
		Assert.Equal(bike.position, Get("Player").transform.position);
		var toBike = bike.position - camera.position;
		// The camera sits 10 units from the bike horizontally, about 5 above it and behind it
		// along the bike's forward direction, and looks straight at a point 2.5 above the bike.
		Assert.Equal(10, new Vector3(toBike.x, 0, toBike.z).magnitude, 2);
		Assert.InRange(-toBike.y, 4.9, 5);
		var ahead = bike.rotation * Vector3.forward;
		Assert.True(ahead.x * toBike.x + ahead.z * toBike.z > 5);
		var aim = bike.position + Vector3.up * 2.5f - camera.position;
		var look = camera.rotation * Vector3.forward;
		Assert.Equal(1, (look.x * aim.x + look.y * aim.y + look.z * aim.z) / aim.magnitude, 3);
	}

	[Fact]
	public void J17_StartGate()
	{
		FreeStyleRace();
		// A rival moved onto the gate does not remove it; the gate and its image are gone 4.5 s
		// later.
		Get("Peggy_Changed (1)").transform.position = Get("Start_Gate").transform.position;
		Wait(0.04f);
		Assert.True(GameObject.Find("Start_Gate") && On("GateImage"));
		Wait(4.5f);
		Assert.False(GameObject.Find("Start_Gate"));
		Assert.False(On("GateImage"));
	}

	[Fact]
	public void J18_Ads()
	{
		// Console output is captured for the whole test so ad calls printed during loading and the
		// race can be found.
		var output = new StringWriter();
		var was = Console.Out;
		Console.SetOut(output);
		try {
			ChampionshipRace();
			Assert.Contains("ad: banner Banner requested at BOTTOM_CENTER", output.ToString());
			float panelAt = 0, adAt = 0;
			Host.Run(17, true, () => {
				if (panelAt == 0 && On("MissionCompletePanel")) panelAt = Time.time;
				if (adAt == 0 && output.ToString().Contains("ad: interstitial shown")) adAt = Time.time;
			});
			// The interstitial is shown about 1 s after the mission complete panel appears.
			Assert.InRange(adAt - panelAt, 0.99, 1.03);
		} finally {
			Console.SetOut(was);
		}
	}
}
