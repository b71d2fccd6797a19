using UnityEngine;

public static class Sys {
	/// <summary>
	/// Puts saved progress and Globals back to the first-launch state, so the next launch
	/// validates and counts on from there.
	/// </summary>
	public static void GlobalReset () {
		PlayerPrefs.DeleteKey("SystemCounter");
		new Initialization().Awake();
	}
}
