/*
 * Checks single game scripts against the engine in stubs. Each test wires one script onto a few
 * objects inside Build, advances the clock with Wait or Host.Run, and asserts on the texts,
 * sounds, active flags, transforms and static fields that the script leaves behind. Frames last
 * 0.02 s, so the expected times follow from frame counts. Static state such as GuiController's
 * flags, BombDisposeTimer.activationTime, ActiveObjects.activewait and Input's keys and axes is
 * set before a run, and some tests clear it again at the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class ComponentTests
{
	/// <summary>
	/// The rotations match when |dot| is above 0.9999, which also treats q and −q as equal because
	/// both stand for the same rotation; identity and (0, 0, 0, −1), for example, have a dot
	/// product of −1.
	/// </summary>
	static bool Same(Quaternion a, Quaternion b) => Math.Abs(a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w) > 0.9999;

	[Fact]
	public void J19_RaceClock()
	{
		Text label = null;
		AudioSource audio = null;
		AudioClip tick = new AudioClip(), hurry = new AudioClip(), up = new AudioClip();
		Build(() => {
			var clock = new GameObject("Clock");
			audio = clock.AddComponent<AudioSource>();
			label = clock.AddComponent<Text>();
			var timer = clock.AddComponent<BombDisposeTimer>();
			timer.countdownTotalText = label;
			timer.sound = tick;
			timer.hurryUpSound = hurry;
			timer.timeUpSound = up;
		});
		// These static flags are reset here because their values carry over from one test to the
		// next.
		GuiController.gameOver = GuiController.missionComplete = false;
		BombDisposeTimer.activationTime = 12.5f;
		Wait(0.02f);
		Assert.Equal("12s", label.text);
		Wait(12.55f);
		Assert.Equal("0s", label.text);
		Assert.Equal("Time Over!", GuiController.strGameOverReason);
		// OrderBy(c == up) puts the up clip last and ThenBy(c == tick) puts hurry before the
		// ticks, so the assert checks one hurry, five ticks and one up, whatever order they were
		// played in.
		Assert.Equal(new[] { hurry, tick, tick, tick, tick, tick, up }, audio.played.OrderBy(c => c == up).ThenBy(c => c == tick));
		Assert.False(GuiController.gameOver);
		// The game-over flag is set only after this further delay, not at the moment the time runs
		// out.
		Wait(0.75f);
		Assert.True(GuiController.gameOver);
	}

	[Fact]
	public void J20_LevelIntro()
	{
		ActiveObjects intro = null;
		// Makes three objects at x = 0, 1 and 2; with SelectLevel 1, the player and the camera are
		// expected at the one with index 1, x = 1.
		GameObject[] Places(string name) => Enumerable.Range(0, 3).Select(i => new GameObject(name) { transform = { position = new Vector3(i, 0, 0) } }).ToArray();
		Build(() => {
			intro = new GameObject("Intro").AddComponent<ActiveObjects>();
			intro.delayTime = 2;
			intro.startScene = new[] { new GameObject("StartScene") };
			intro.playerPos = Places("PlayerPlace");
			intro.initCamPos = Places("CameraPlace");
			intro.initialCamera = new GameObject("IntroCamera");
			intro.player = new GameObject("Player");
			intro.gamePlay = new GameObject("GamePlay");
			intro.gamePlay.SetActive(false);
		});
		PlayerPrefs.SetInt("SelectLevel", 1);
		Wait(0.02f);
		Assert.Equal((1f, 1f), (intro.player.transform.position.x, intro.initialCamera.transform.position.x));
		Assert.True(!intro.player.activeSelf && intro.initialCamera.activeSelf);
		ActiveObjects.activewait = true;
		// The time so far, 0.02 + 1.9, is still under delayTime 2, so the intro camera is still
		// on; the next 0.2 s passes the delay.
		Wait(1.9f);
		Assert.True(intro.initialCamera.activeSelf);
		Wait(0.2f);
		ActiveObjects.activewait = false;
		Assert.True(!intro.initialCamera.activeSelf && !intro.startScene[0].activeSelf && intro.player.activeSelf && intro.gamePlay.activeSelf);
	}

	[Fact]
	public void J21_IntroCameras()
	{
		GameObject[] cams = null;
		GameObject main = null;
		Camera introCamera = null;
		AudioSource audio = null;
		Build(() => {
			var switcher = new GameObject("Switch").AddComponent<Switch_Cam>();
			switcher.Cams = cams = Enumerable.Range(0, 3).Select(i => new GameObject("Cam" + i)).ToArray();
			switcher.cameraMain = main = new GameObject("MainCamera");
			foreach (var c in cams.Append(main)) c.SetActive(false);
			var place = new GameObject("CamPos");
			audio = place.AddComponent<AudioSource>();
			introCamera = place.AddComponent<Cam_Pos>().Initialcamera = new GameObject("IntroCamera").AddComponent<Camera>();
			introCamera.depth = -1;
		});
		float t0 = Time.time;
		var seen = new List<string>();
		Host.Run(18, false, () => {
			float t = Time.time - t0;
			var now = string.Join(" ", cams.Append(main).Where(c => c.activeSelf).Select(c => c.name)) + " " + introCamera.depth;
			// A new entry is added only when the set of active cameras or the depth changes, and
			// the time is rounded to the nearest half second: t = 1.98 gives Math.Round(3.96) / 2
			// = 2.
			if (seen.LastOrDefault()?.EndsWith(now) != true) seen.Add(Math.Round(t * 2) / 2 + ": " + now);
			// At each half second this checks that nothing has played before 3 s and that exactly
			// one clip has played after it.
			if (Math.Abs(t % 1 - 0.5f) < 0.01f) Assert.Equal(t > 3 ? 1 : 0, audio.played.Count);
		});
		Assert.Equal(new[] { "0: Cam0 -1", "2: Cam1 -1", "3.5: Cam2 -1", "5: MainCamera -1", "15: MainCamera 0", "17: MainCamera -1" }, seen);
	}

	[Fact]
	public void J22_CameraControlValue()
	{
		Build(() => { });
		Wait(0.02f);
		var control = new CameraControl(TargetEnum.Distance, KeyCode.Escape, MouseCodeEnum.ScrollWheel, 1f);
		Input.axes["Mouse ScrollWheel"] = 0.1f;
		Input.keys.Add(KeyCode.Escape);
		Assert.Equal(-0.2f, control.Value, 4);
		Input.axes.Clear();
		Assert.Equal(0.02f, control.Value, 4);
		// Input keeps its keys and axes in static fields, so they are cleared here so that they
		// don't leak into other tests.
		Input.keys.Clear();
	}

	[Fact]
	public void J23_SpeedButton()
	{
		TouchButtonlogic button = null;
		Build(() => button = new GameObject("Speed").AddComponent<TouchButtonlogic>());
		button.SpeedButtonDown();
		var speeds = new List<float>();
		// Records each new speed value, so the assert sees the steps the button passes through
		// while held for 2 s.
		Host.Run(2, false, () => { if (speeds.LastOrDefault() != TouchButtonlogic.speed) speeds.Add(TouchButtonlogic.speed); });
		Assert.Equal(new[] { 4f, 6, 8, 12 }, speeds);
		button.SpeedButtonUp();
		Wait(2.5f);
		Assert.Equal(0, TouchButtonlogic.speed);
	}

	[Fact]
	public void J24_AnimationHelpers()
	{
		Animator animator = null;
		Transform hand = null;
		GameObject cycle = null, fade = null;
		Build(() => {
			var rider = new GameObject("Rider");
			animator = rider.AddComponent<Animator>();
			hand = new GameObject("Hand").transform;
			hand.position = new Vector3(1, 2, 3);
			rider.AddComponent<IKScript>().LHandPos1 = hand;
			rider.AddComponent<LayerMaskExampleScript>();
			rider.AddComponent<Cycle_rotation>().DogFinalPosition = cycle = new GameObject("Cycle");
			fade = new GameObject("Fade");
			fade.SetActive(false);
			rider.AddComponent<PanelFadeOut>().fade = fade;
		});
		animator.SetFloat("LHandWeight", 0.6f);
		var ends = new List<float>();
		var turned = Quaternion.Euler(-90, 90, 0);
		float t0 = Time.time;
		Host.Run(9.1f, false, () => {
			float w = animator.GetLayerWeight(1), t = Time.time - t0;
			// The first entry is the first frame at either end. After that, an entry is added only
			// at the end opposite to ends.Count % 2, so ends[1] is a frame with weight 0 and
			// ends[2] the next frame with weight 1, and the assert measures a 0-to-1 climb of
			// about 1.45 s.
			if ((w == 0 || w == 1) && (ends.Count == 0 || animator.GetLayerWeight(1) != ends.Count % 2)) ends.Add(t);
			// At every half second within each 3 s step, the cycle must be turned during the first
			// 6 s of each 9 s and back at identity during the last 3 s.
			if (Math.Abs(t % 3 - 1.5f) < 0.01f) Assert.True(Same(cycle.transform.localRotation, t % 9 < 6 ? turned : Quaternion.identity));
		});
		Assert.Equal(hand.position, animator.GetIKPosition(AvatarIKGoal.LeftHand));
		Assert.Equal(0.6f, animator.GetIKPositionWeight(AvatarIKGoal.LeftHand));
		Assert.InRange(ends[2] - ends[1], 1.42, 1.48);
		Assert.True(fade.activeSelf);
	}

	[Fact]
	public void J25_PassThroughAndTriggerLog()
	{
		Assert.False(new GraphicIgnoreRaycast().IsRaycastLocationValid(new Vector2(3, 4), null));
		GameObject ball = null;
		Build(() => {
			var box = new GameObject("Trigger");
			box.AddComponent<BoxCollider>().isTrigger = true;
			box.AddComponent<TriggerEnter>();
			ball = new GameObject("Ball");
			ball.AddComponent<BoxCollider>();
			// The trigger box keeps the default size of 1, so the ball at x = 5 lies outside its
			// half-width of 0.5 until it is moved to the origin.
			ball.transform.position = new Vector3(5, 0, 0);
		});
		var log = new StringWriter();
		var was = Console.Error;
		// The stub's Debug.Log and print write to Console.Error. It is restored in finally so that
		// a failing assert doesn't leave it redirected.
		Console.SetError(log);
		try {
			Wait(0.04f);
			ball.transform.position = Vector3.zero;
			Wait(0.04f);
		} finally {
			Console.SetError(was);
		}
		// Exactly one line is expected: the engine remembers the ball and trigger pair once it is
		// inside, so the second frame inside sends no second OnTriggerEnter.
		Assert.Equal("is Trigger eneter" + Environment.NewLine, log.ToString());
	}
}
