using UnityEngine;

/// <summary>
/// Values every script shares for the whole session. Initialization fills the saved ones; each
/// component that is a Global sets itself in its Awake.
/// </summary>
public static class Globals {
	public static string defaultPlayerName;
	public static int defaultSound;
	public static int defaultGraphics;

	public static int launchCounter;
	public static int bestScore;
	public static int lastSendedScore;
	public static string scoreHash;
	public static string scoreHashPause;
	public static string regHash;
	public static string regHash2;
	public static string playerName;
	public static int nameChanged;
	public static int sound;
	public static int graphics;

	public static bool gameOver;
	/// <summary>
	/// The world's speed, in units a second.
	/// </summary>
	public static float globalSpeed;
	public static State gameState;

	public static Data data;
	public static MainController controller;
	public static WingsBar wingsBar;
	public static PlayerWings playerWings;
	public static Water water;
	public static Ragdoll ragdoll;
}
