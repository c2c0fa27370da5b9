// The host's part of an engine: builds the Menu and GamePlay scenes with the game's scripts, wired as the Unity scenes would be, and presses their buttons.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SplineUtilities;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	/// <summary>
	/// Ties each scene name to the builder that Engine.Load calls, so this has to run before the
	/// first Engine.Load; registering the same name again replaces its builder.
	/// </summary>
	public static void Register()
	{
		Engine.Register("Menu", Menu);
		Engine.Register("GamePlay", GamePlay);
	}

	/// <summary>
	/// Maps "object method argument" to the name of the object that must be on screen for that
	/// press to count, because the script's method can sit on a different object from the button a
	/// player taps. For example, "ModeSelection ChampionShip" goes through only while the Modes
	/// panel is active, and each round press goes through only while the matching round button
	/// under Championship is active.
	/// </summary>
	static readonly Dictionary<string, string> buttons = new Dictionary<string, string> {
		["BikeSelection BtnController Play"] = "PlayButton", ["BikeSelection BtnController Buy"] = "BuyButton", ["BikeSelection BtnController buyBack"] = "BuyFailedPopup",
		["ModeSelection FreeStyle"] = "Modes", ["ModeSelection ChampionShip"] = "Modes", ["ModeSelection ButterFly"] = "Styles", ["ModeSelection BackStroke"] = "Styles",
		["ModeSelection BreastStroke"] = "Styles", ["ModeSelection ScobeSwim"] = "Styles", ["ModeSelection FreeStyleAnim"] = "Styles",
		["Championship Round1"] = "Round1", ["Championship Round2"] = "Round2", ["Championship QuarerFinal"] = "Quater Final", ["Championship SemiFinal"] = "Semi Final", ["Championship Final"] = "Final",
	};

	/// <summary>
	/// Presses a button as a player would. It returns false, calling nothing, when the tapped
	/// object isn't active, its Button is locked, no component on objectName has a public method
	/// with that name and parameter count, or the argument won't convert. Otherwise it calls the
	/// method and returns true, even if the method threw.
	/// </summary>
	public static bool Press(string objectName, string method, string argument = null)
	{
		// The key is trimmed so that a press without an argument, which leaves a trailing space,
		// still matches. A press not in the map taps objectName itself. GameObject.Find sees only
		// objects active in the hierarchy, which is what blocks presses on hidden panels.
		var tapped = GameObject.Find(buttons.TryGetValue((objectName + " " + method + " " + argument).TrimEnd(), out var button) ? button : objectName);
		// Objects without a Button pass this check; only a Button whose interactable is false
		// blocks the press.
		if (tapped == null || tapped.GetComponent<Button>()?.interactable == false) return false;
		// Unlike the tap check, the method is looked up on every object named objectName, active
		// or not. The first component and public method with the right parameter count win: none
		// without an argument, one with it.
		var call = Engine.objects.Where(g => g.name == objectName).SelectMany(g => g.GetComponents<MonoBehaviour>())
			.SelectMany(b => b.GetType().GetMethods().Where(m => m.Name == method && m.GetParameters().Length == (argument == null ? 0 : 1)).Select(m => (b, m)))
			.FirstOrDefault();
		if (call.m == null) return false;
		object[] args;
		// The text argument is converted to the parameter's type, so "CountrySelection
		// CountryButton 3" calls CountryButton(3); an argument such as "x" for an int throws, and
		// the press fails.
		try { args = call.m.GetParameters().Select(p => Convert.ChangeType(argument, p.ParameterType)).ToArray(); }
		catch (Exception) { return false; }
		// An exception inside the game's method is printed and the press still counts, so one
		// script error doesn't end the session.
		try { call.m.Invoke(call.b, args); }
		catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
		// Scripts that the method just switched on get their Start now rather than at the next
		// frame, so the state printed right after the press already includes it.
		Engine.StartAll();
		return true;
	}

	/// <summary>
	/// Runs whole frames of 0.02 s each: the frame count is seconds / 0.02 rounded, so 1.5 s gives
	/// 75 frames and 0.01 s rounds to 0 frames. The touch value stays set after the run, and the
	/// loop stops early once the game calls Application.Quit.
	/// </summary>
	public static void Run(float seconds, bool touch, Action eachFrame = null)
	{
		Input.touch = touch;
		for (int i = 0; i < Math.Round(seconds / 0.02f) && !Application.quit; i++) {
			Engine.Frame();
			eachFrame?.Invoke();
		}
	}

	/// <summary>
	/// Makes GetKeyUp see the key for exactly one frame; clearing it afterwards keeps the release
	/// from repeating on later frames.
	/// </summary>
	public static void Key(KeyCode key)
	{
		Input.keyUp = key;
		Engine.Frame();
		Input.keyUp = KeyCode.None;
	}

	/// <summary>
	/// The parent is set first, so a world position assigned later is converted into the parent's
	/// local frame.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		var g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.SetActive(active);
		return g;
	}

	/// <summary>
	/// The component is added after SetActive, so with active false the script sits on an inactive
	/// object and gets no Awake or OnEnable until that object is switched on.
	/// </summary>
	static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() => Make(name, parent, active).AddComponent<T>();

	/// <summary>
	/// Names are numbered from 1: Many("Bike", 4, ...) makes Bike1 to Bike4.
	/// </summary>
	static GameObject[] Many(string name, int count, GameObject parent, bool active = true) =>
		Enumerable.Range(1, count).Select(i => Make(name + i, parent, active)).ToArray();

	/// <summary>
	/// Builds the menu scene. Only MenuCamera, MainMenu, MenuTitle and Admob start active; every
	/// other panel starts off and is reached only through the object references wired below, so the
	/// press map decides which buttons work at each step.
	/// </summary>
	static void Menu()
	{
		var menuCamera = Make("MenuCamera");
		var menu = Add<MainMenu_Script>("MainMenu");
		var title = Make("MenuTitle");
		var country = Add<CountrySelection_Script>("CountrySelection", null, false);
		var bikes = Make("SelectionBikes", null, false);
		var selection = Add<PlayerSelection_Script>("BikeSelection", null, false);
		var success = Add<buyPopUP>("BuySuccessPopup", null, false);
		var mode = Add<LevelSelection_Script>("ModeSelection", null, false);
		var rounds = Add<ChampionShip_Rounds>("Championship", null, false);
		var loading = Add<Loading>("Loading", null, false).gameObject;
		Add<admobdemo>("Admob");

		// The chained assignments give several scripts the same object under different field
		// names; dogSelection and DogSelection, for example, both point at the BikeSelection
		// object.
		menu.Bi_CycleSelection = country.Bi_CycleSelection = success.dogSelection = mode.DogSelection = selection.gameObject;
		menu.Country_selection = selection.Country_selection = country.gameObject;
		menu.Menu = selection.Menu = title;
		menu.selectionbikes = country.selectionbikes = success.selectionbikes = mode.selectionbikes = selection.selectionbikes = bikes;

		var s = selection.gameObject;
		selection.maincam = Make("SelectionCamera", null, false);
		selection.secondcam = menuCamera;
		selection.playButton = Make("PlayButton", s);
		selection.buyButton = Make("BuyButton", s, false);
		selection.buyPopUpSuccess = success.gameObject;
		selection.buyPopUpFailed = Make("BuyFailedPopup", null, false);
		selection.levelSelection = mode.gameObject;
		selection.BIKEMeshObjs = Many("Bike", 4, bikes, false);
		selection.Stamina_properties = Many("StaminaCard", 4, s, false);
		selection.headingText = Add<Text>("Heading", s);
		selection.infoText = Add<Text>("Info", s);
		// Starting texts, which Program prints once BikeSelection becomes active.
		selection.infoText.text = "Slow";
		selection.BIKEPriceDisplayText = Add<Text>("Price", s);
		selection.BIKEPriceDisplayText.text = "Price :   Free ";
		selection.totalScore = Add<Text>("Reward", s);
		selection.flags = Many("Flag", 8, s, false);
		selection.coins = Make("Coins", s, false);

		mode.loading = rounds.loading = loading;
		mode.Tourni = rounds.gameObject;
		// Modes starts active and Styles inactive, matching the press map: mode choices work
		// first, and style choices only once Styles is on.
		mode.SelectMode = Make("Modes", mode.gameObject);
		mode.SelectModeStyles = Make("Styles", mode.gameObject, false);

		// This local array hides the static press map inside Menu. Its names match the
		// Championship entries of that map. Each round object gets a Button, whose interactable
		// flag can lock the round, and an Animator.
		var buttons = new[] { "Round1", "Round2", "Quater Final", "Semi Final", "Final" }.Select(n => Add<Button>(n, rounds.gameObject).gameObject).ToArray();
		foreach (var b in buttons) b.AddComponent<Animator>();
		// The fields are filled by index: Button is Round1, Buttona is Round2, and so on through
		// Buttond for Final.
		rounds.Button = buttons[0];
		rounds.Buttona = buttons[1];
		rounds.Buttonb = buttons[2];
		rounds.Buttonc = buttons[3];
		rounds.Buttond = buttons[4];
	}

	/// <summary>
	/// Builds the race: a closed track, the player and five rivals placed just behind the start
	/// gate, the lap line at the track's first node, and the GUI panels wired to the controller.
	/// </summary>
	static void GamePlay()
	{
		var spline = Add<Spline>("Track");
		// Twelve nodes at 30° steps on a circle of radius 50 in the x–z plane: node 0 is at (50,
		// 0, 0) and node 3 at (0, 0, 50).
		spline.nodes = Enumerable.Range(0, 12).Select(i => Make("Node" + i, spline.gameObject).transform).ToArray();
		for (int i = 0; i < 12; i++)
			spline.nodes[i].position = new Vector3(50 * (float)Math.Cos(i * Math.PI / 6), 0, 50 * (float)Math.Sin(i * Math.PI / 6));
		// All custom values are zero, so GetCustomValueOnSpline returns 0 everywhere on the track.
		spline.customValues = new float[12];

		var player = Make("Player");
		player.tag = "Player";
		// t = 0.02 lies 24 % of the way from node 0 to node 1 (0.02 × 12 = 0.24), which gives
		// about (48.39, 0, 6.0).
		player.transform.position = spline.GetPositionOnSpline(0.02f);
		player.AddComponent<Animator>();
		player.AddComponent<BoxCollider>();
		var rider = player.AddComponent<PlayerAnimator>();
		rider.spline = spline;
		rider.speed = 0.2f;
		// Matches the 0.02 used for the start position above, so the two have to change together.
		rider.passedTime = 0.02f;
		var bikes = player.AddComponent<PlayerCycleActive>();
		bikes.PlayerCycle = Many("PlayerBike", 4, player, false);
		player.AddComponent<Play_Animation>();

		// One speed per rival by index; the player's 0.2 lies between the second and the third.
		float[] speeds = { 0.19f, 0.195f, 0.21f, 0.215f, 0.22f };
		var rivals = Enumerable.Range(1, 5).Select(i => Make("Peggy_Changed (" + i + ")")).ToArray();
		var models = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			rivals[i].AddComponent<Animator>();
			rivals[i].AddComponent<BoxCollider>();
			var ai = rivals[i].AddComponent<AIAnimator>();
			ai.spline = spline;
			ai.wrapMode = WrapMode.Loop;
			ai.speed = speeds[i];
			// The offsets run 0.010, 0.012 … 0.018, so every rival starts between the lap line and
			// the player's 0.02; the first rival is at about (49.20, 0, 3.0).
			ai.offSet = ai.rotationOffset = 0.01f + 0.002f * i;
			rivals[i].transform.position = spline.GetPositionOnSpline(ai.offSet);
			// Each rival gets one child model, and models[0] to models[4] go to Knockout_Cycle
			// below in this order.
			models[i] = Make("Rival model " + (i + 1), rivals[i]);
		}

		var line = Add<BoxCollider>("LapLine");
		line.isTrigger = true;
		// The engine treats a trigger as an axis-aligned box, so an object counts as inside when
		// |dx| ≤ 5, |dy| ≤ 5 and |dz| ≤ 2. The starting positions have z from 3.0 to 6.0, so every
		// racer begins outside the lap line.
		line.size = new Vector3(10, 10, 4);
		line.transform.position = spline.nodes[0].position;
		var knockout = line.gameObject.AddComponent<Knockout_Cycle>();
		knockout.Dalmatian = models[0];
		knockout.dog1 = models[1];
		knockout.Chart = models[2];
		knockout.Dobermann = models[3];
		knockout.Dobermann1 = models[4];
		var laps = line.gameObject.AddComponent<LapSystem>();

		var gate = Add<BoxCollider>("Start_Gate");
		gate.isTrigger = true;
		gate.size = new Vector3(10, 10, 4);
		// t = 0.04 gives about (46.78, 0, 12.0), ahead of every starting position, so the player
		// reaches the gate only after moving along the track.
		gate.transform.position = spline.GetPositionOnSpline(0.04f);
		var door = gate.gameObject.AddComponent<DoorEnter>();
		door.Cycle = player;
		door.Img = Make("GateImage");

		var camera = Add<SmoothFollow>("RaceCamera", null, false);
		camera.Dogs = bikes.PlayerCycle;
		var timer = Add<Start_timer>("StartTimer");
		timer.font = new GUIStyle();
		timer.Cam = camera.gameObject;
		Add<AudioSource>("Crowd").gameObject.tag = "Long Range";

		var gui = Add<GuiController>("GameController");
		var play = gui.GamePlayPanel = Make("GamePlayPanel");
		var over = gui.GameOverPanel = Make("GameOverPanel", null, false);
		var complete = gui.MissionCompletePanel = Make("MissionCompletePanel", null, false);
		gui.PausePanel = Make("PausePanel", null, false);
		gui.THREtwoOneGo = Make("3-2-1-GO", null, false);
		gui.fad = Make("Fade");
		gui.loadingPanel = Add<gameplayloadin>("Loading", null, false).gameObject;
		gui.enemies = rivals;
		gui.flags = Many("Flag", 8, play, false);
		laps.Lapcounter = Add<Text>("LapCounter", play);
		rider.StaminaStrip = Make("StaminaStrip", play);
		rider.buttonArray = Many("Power", 11, play, false);
		gui.gameOverReasonText = Add<Text>("Reason", over);
		// Both panels have a Text named Place; Program prints each under that name, and only while
		// its panel is active.
		gui.go_txt_playerPosition = Add<Text>("Place", over);
		gui.txt_playerPosition = Add<Text>("Place", complete);
		gui.missionBonusText = Add<Text>("MissionBonus", complete);
		gui.timeBonusText = Add<Text>("TimeBonus", complete);
		gui.totalScoreText = Add<Text>("TotalScore", complete);
		// These scripts sit on an inactive panel, so they wake only when MissionCompletePanel is
		// switched on.
		complete.AddComponent<MissionComplete>();
		complete.AddComponent<showads>();
	}
}
