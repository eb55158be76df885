// The start: loads the menu scene, or the game scene with the argument "game", then takes one
// command a line and prints what the screen would show after each.
using System;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

bool game = args.Length > 0 && args [0] == "game";
bool quit = false;
Application.quitting += () => quit = true;
if (game)
	Scenes.Game ();
else
	Scenes.Menu ();
Show ();
string line;
while (!quit && (line = Console.ReadLine ()) != null) {
	string[] word = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
	try {
		switch (word [0]) {
		case "click":
			Scenes.Click (word [1], word [2]);
			break;
		case "frames":
			for (int i = 0; i < int.Parse (word [1]); i++)
				Engine.Frame (1f / 30);
			break;
		case "touch":
			Scenes.Touch (word [1]);
			break;
		// The nitro button of the full game's driving controls.
		case "nitro":
			Ace_IngameUiControl.Static.isN2o = !Ace_IngameUiControl.Static.isN2o;
			break;
		default:
			Console.WriteLine ("commands: click <script> <button>, frames <n>, touch <word>, nitro");
			break;
		}
	} catch (Exception e) {
		Console.WriteLine ("error: " + e.Message);
	}
	Show ();
}

void Show () {
	if (game) {
		Ace_IngameUiControl ui = Ace_IngameUiControl.Static;
		Console.WriteLine ($"health {playerCarControl.Static.health:F2}  kills {ui.inGameKillsCount}  cash {ui.inGameCashCount}{(ui.isN2o ? "  nitro" : "")}");
		foreach (SmartZombieController zombie in Object.FindObjectsOfType<SmartZombieController> ())
			Console.WriteLine ($"  zombie {(zombie.isLeft ? "left" : zombie.isRight ? "right" : "middle")} {zombie.PresentState} {zombie.transform.position}");
		return;
	}
	Console.WriteLine ("shown: " + Scenes.Screen ());
	foreach (Text text in Object.FindObjectsOfType<Text> ())
		Console.WriteLine ($"  {text.name}: {text.text}");
}
