using System;
using System.IO;
using UnityEngine;
using Xunit;

// The game keeps static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A launch of the scene that example/ builds, with prefs of its own, run through its first frame.
/// </summary>
public abstract class SceneTest : IDisposable {
	protected SceneTest () {
		PlayerPrefs.path = Path.GetTempFileName();
		Engine.loader = Scene.Build;
		Relaunch();
	}

	public void Dispose () => File.Delete(PlayerPrefs.path);

	protected static void Relaunch () {
		Application.LoadLevel(0);
		Run(1);
	}

	protected static void Run (int frames, params KeyCode[] held) {
		for (var i = 0; i < frames; i++) Engine.Frame(1 / 60f, held);
	}

	protected static Player player => GameObject.Find("Player").GetComponent<Player>();
	protected static Animator animator => player.GetComponent<Animator>();

	/// <summary>
	/// Jump, double jump, then a third press that opens the wings.
	/// </summary>
	protected static void OpenWings () {
		Run(1, KeyCode.Space);
		Run(5);
		Run(1, KeyCode.UpArrow);
		Run(5);
		Run(1, KeyCode.Mouse0);
	}
}
