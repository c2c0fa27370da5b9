// The start: plays the game's scenes from typed commands and prints what a player would see.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Holds the last seen activeSelf of each object and the last printed state of each Text or Button,
// so that Show prints only changes.
var active = new Dictionary<GameObject, bool>();
var shown = new Dictionary<Component, string>();
GameObject first = null;
var labels = "";

void Say(string what) => Console.WriteLine($"[{Time.time,6:0.00}] {what}");

void Show()
{
	// Load destroys every object and builds new ones, so a new first object means a new scene: the
	// caches are reset and the top-level active objects are listed.
	if (first != Engine.objects.FirstOrDefault()) {
		first = Engine.objects.FirstOrDefault();
		active.Clear();
		shown.Clear();
		Say("scene " + Engine.scene + ": " + string.Join(", ", Engine.objects.Where(g => g.activeSelf && g.transform.parent == null).Select(g => g.name)));
	}
	foreach (var g in Engine.objects) {
		if (active.TryGetValue(g, out var was) && was != g.activeSelf) Say(g.name + (g.activeSelf ? " on" : " off"));
		active[g] = g.activeSelf;
		foreach (var c in g.GetComponents<Behaviour>()) {
			// Only a Text's text and a Button's locked state are reported; every other component
			// gives null and is skipped.
			var now = c is Text t ? t.text : c is Button b ? (b.interactable ? "can be pressed" : "locked") : null;
			if (g.activeInHierarchy && now != null && (!shown.TryGetValue(c, out var old) || old != now)) Say(g.name + ": " + (shown[c] = now));
		}
	}
	var drawn = string.Join(" | ", Engine.labels);
	// OnGUI rebuilds the labels on every frame, so they are printed only when they differ from the
	// last frame's and aren't empty.
	if (drawn != labels && drawn != "") Say("label: " + drawn);
	labels = drawn;
}

Host.Register();
Engine.Load("Menu");
Show();
for (string line; !Application.quit && (line = Console.ReadLine()) != null;) {
	// Splitting into at most three words keeps spaces inside an argument. The commands are "hold
	// 2", "wait 1.5", "key Escape" and "Object Method [argument]".
	var w = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
	if (w.Length == 2 && (w[0] == "hold" || w[0] == "wait") && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
		Host.Run(seconds, w[0] == "hold", Show);
	else if (w.Length == 2 && w[0] == "key" && Enum.TryParse(w[1], out KeyCode key)) {
		Host.Key(key);
		Show();
	}
	else if (w.Length >= 2 && Host.Press(w[0], w[1], w.Length == 3 ? w[2] : null))
		Show();
	else if (w.Length > 0)
		Say("nothing to do for: " + line);
}
