using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using static System.FormattableString;

/// <summary>
/// The start. Does the engine's part: builds scene 0, then runs a frame of 1/60 s for each line
/// of standard input, holding the inputs that the line names ("Space", "UpArrow", "Mouse0", "R",
/// then an optional number of frames); "Reload" clicks the restart button.
/// </summary>
public static class Program {
	public static void Main () {
		Engine.loader = Scene.Build;
		Application.LoadLevel(0);
		Engine.Frame(1 / 60f);
		Console.WriteLine($"label: {((UnityEngine.UI.Text)GameObject.Find("DistanceLabel").GetComponent(typeof(UnityEngine.UI.Text))).text}, launch: {Globals.launchCounter}");
		var frame = 0;
		string line;
		while ((line = Console.ReadLine()) != null) {
			var held = new List<KeyCode>();
			var frames = 1;
			foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries)) {
				if (word == "Reload") GameObject.Find("ReloadButton").GetComponent<ReloadLevel>().Reload();
				else if (int.TryParse(word, out var count)) frames = count;
				else held.Add(Enum.Parse<KeyCode>(word));
			}
			for (var i = 0; i < frames; i++) {
				Engine.Frame(1 / 60f, held.ToArray());
				Print(++frame);
			}
		}
		foreach (var name in new[] { "Smoke", "SmokeStill", "SmokeCoals", "SmokeHotStone" }) {
			var smoke = GameObject.Find(name);
			Console.WriteLine(Invariant($"{name}: scale {smoke.transform.localScale.x:F2}, alpha {smoke.GetComponent<SpriteRenderer>().color.a:F2}"));
		}
		Console.WriteLine($"ragdoll: {GameObject.Find("Ragdoll(Clone)") != null}");
	}

	static void Print (int frame) {
		var player = GameObject.Find("Player");
		var animator = player.GetComponent<Animator>();
		var flags = new[] { "jump", "fall", "landing", "fly" }.Where(animator.GetBool);
		Console.WriteLine(Invariant($"{frame}: x {player.transform.position.x:F2}, y {player.transform.position.y:F2}, vy {player.rigidbody2D.velocity.y:F2}, jumpState {animator.GetInteger("jumpState")} [{string.Join(" ", flags)}], fill {Globals.wingsBar.fill:F2}, gameOver {Globals.gameOver}, plate {GameObject.Find("Plate").transform.position.x:F2}, camera {GameObject.Find("Main Camera").transform.position.y:F2}"));
	}
}
