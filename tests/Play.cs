/*
 * Shared helpers for the tests. Scene resets PlayerPrefs, the quit flag, the time scale and the
 * random source before loading a scene; the other helpers press buttons, advance simulated time,
 * look objects up by name and chain the menu steps needed to reach a race. Test parallelization is
 * disabled because every test works on the same static engine state.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Random source whose Next(min, max) always returns the lower bound, so range draws made through
/// it repeat from run to run.
/// </summary>
class Lowest : System.Random
{
	public override int Next(int minValue, int maxValue) => minValue;
}

static class Play
{
	public static void Scene(string name)
	{
		PlayerPrefs.DeleteAll();
		Application.quit = false;
		Time.timeScale = 1;
		UnityEngine.Random.source = new Lowest();
		Host.Register();
		Engine.Load(name);
	}

	public static void Build(Action build)
	{
		Engine.Register("test", build);
		Scene("test");
	}

	/// <summary>
	/// Press fails the test when Host.Press reports the button was not pressed; Wait advances time
	/// without a touch, Hold advances it with the touch held.
	/// </summary>
	public static void Press(string objectName, string method, string argument = null) => Assert.True(Host.Press(objectName, method, argument));
	public static void Wait(float seconds) => Host.Run(seconds, false);
	public static void Hold(float seconds) => Host.Run(seconds, true);
	/// <summary>
	/// Get takes the first object with that name and throws if there is none.
	/// </summary>
	public static GameObject Get(string name) => Engine.objects.First(g => g.name == name);
	public static T Get<T>(string name) => Get(name).GetComponent<T>();
	public static bool On(string name) => Get(name).activeSelf;

	public static void ToBikes(int country = 1)
	{
		Scene("Menu");
		Press("MainMenu", "BtnController", "Play");
		// 1.1 s covers the delayed switch from the main menu to country selection.
		Wait(1.1f);
		Press("CountrySelection", "CountryButton", country.ToString());
	}

	public static void ToModes()
	{
		Press("BikeSelection", "BtnController", "Play");
		Wait(1.1f);
	}

	public static void FreeStyleRace(string style = "ButterFly", int country = 1)
	{
		ToBikes(country);
		ToModes();
		Press("ModeSelection", "FreeStyle");
		Press("ModeSelection", style);
		Wait(0.02f);
	}

	public static void ChampionshipRace(string round = "Round1")
	{
		ToBikes();
		ToModes();
		Press("ModeSelection", "ChampionShip");
		Wait(0.02f);
		Press("Championship", round);
		Wait(0.02f);
	}

	public static string Output(Action run)
	{
		var was = Console.Out;
		var text = new StringWriter();
		Console.SetOut(text);
		// Console output is restored in finally, so a throwing action cannot leave later output
		// captured.
		try { run(); } finally { Console.SetOut(was); }
		return text.ToString();
	}
}
