/*
 * Loads saved player state from PlayerPrefs into the static Globals at scene start, and seeds
 * defaults on the first launch. A launch without a SystemCounter key writes every key with
 * defaults and copies the same values into Globals. Later launches read the keys back and force
 * sound and graphics to 0 or 1. They then check a stored MD5 digest built from the counter, best
 * score, sent score and name. A matching digest advances the counter and rewrites the digest; a
 * mismatch calls Sys.GlobalReset.
 */
using UnityEngine;
using System;

[System.Serializable]
public class Initialization : MonoBehaviour {
	
	/// <summary>
	/// The defaults are set before the branch because both paths read them.
	/// </summary>
	public virtual void Awake () {
		Globals.defaultPlayerName = "Player";
		Globals.defaultSound = 1;
		Globals.defaultGraphics = 1;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// SystemCounter serves as the first-launch marker.
		if (!PlayerPrefs.HasKey("SystemCounter")) {
			PlayerPrefs.SetInt("SystemCounter", 1);
			PlayerPrefs.SetInt("PlayerBestScore", 0);
			PlayerPrefs.SetInt("PlayerLastSendedScore", 0);
			PlayerPrefs.SetString("PlayerName", Globals.defaultPlayerName);
			PlayerPrefs.SetInt("NameChanged", 0);
			// The literal "100" is counter 1, best score 0 and sent score 0 joined together, so
			// the check on the next launch rebuilds the same string.
			PlayerPrefs.SetString("SystemHash",  MD5.MD5Sum("100" + Globals.defaultPlayerName + "REG_SECRET_PLACEHOLDER") );
			PlayerPrefs.SetString("SystemHash2", MD5.MD5Sum("REG2_SECRET_PLACEHOLDER"));
			PlayerPrefs.SetInt("SettingsSound", Globals.defaultSound);
			PlayerPrefs.SetInt("SettingsGraphics", Globals.defaultGraphics);
			
			Globals.launchCounter = 1;
			Globals.bestScore = 0;
			Globals.lastSendedScore = 0;
			Globals.scoreHash = MD5.MD5Sum("0" + "SCORE_SECRET_PLACEHOLDER");
			Globals.scoreHashPause = MD5.MD5Sum("0" + "PAUSE_SECRET_PLACEHOLDER");
			Globals.regHash2 = MD5.MD5Sum("REG2_SECRET_PLACEHOLDER");
			Globals.playerName = Globals.defaultPlayerName;

			Globals.nameChanged = 0;
			Globals.sound = Globals.defaultSound;
			Globals.graphics = Globals.defaultGraphics;
		}		
		else {
			Globals.launchCounter = PlayerPrefs.GetInt("SystemCounter");
			Globals.bestScore = PlayerPrefs.GetInt("PlayerBestScore");
			Globals.lastSendedScore = PlayerPrefs.GetInt("PlayerLastSendedScore");
			// The score digest is rebuilt from the stored best score; for example, 250 hashes
			// "250" plus the suffix.
			Globals.scoreHash = MD5.MD5Sum(string.Empty + Globals.bestScore + "SCORE_SECRET_PLACEHOLDER");
			Globals.scoreHashPause = MD5.MD5Sum("0" + "PAUSE_SECRET_PLACEHOLDER");
			Globals.playerName = PlayerPrefs.GetString("PlayerName");
			Globals.regHash = PlayerPrefs.GetString("SystemHash");
			Globals.regHash2 = PlayerPrefs.GetString("SystemHash2");
			Globals.nameChanged = PlayerPrefs.GetInt("NameChanged");
			Globals.sound = PlayerPrefs.GetInt("SettingsSound");
			Globals.graphics = PlayerPrefs.GetInt("SettingsGraphics");
			// Any stored value other than 0 or 1 is rewritten with the default.
			if ((Globals.sound != 0) && (Globals.sound != 1)) { PlayerPrefs.SetInt("SettingsSound", Globals.defaultSound); Globals.sound = Globals.defaultSound; }
			if ((Globals.graphics != 0) && (Globals.graphics != 1)) { PlayerPrefs.SetInt("SettingsGraphics", Globals.defaultGraphics); Globals.graphics = Globals.defaultGraphics; }
			
			var Counter = (Globals.launchCounter).ToString();
			var Best = (Globals.bestScore).ToString();
			var Sended = (Globals.lastSendedScore).ToString();
			var Name = Globals.playerName;
			var Reg = Globals.regHash;
			
			// The field order must match the order used by the digests written on the first launch
			// and after each successful check.
			var RegTemp = MD5.MD5Sum(Counter + Best + Sended + Name + "REG_SECRET_PLACEHOLDER");

			if (RegTemp.Equals(Reg)) {
				// The new digest uses the incremented counter, so a stored counter of 3 leads to a
				// digest of "4" + best + sent + name.
				Globals.launchCounter = Globals.launchCounter + 1;
				PlayerPrefs.SetInt("SystemCounter", (Globals.launchCounter));
				PlayerPrefs.SetString("SystemHash", MD5.MD5Sum((Globals.launchCounter).ToString() + Best + Sended + Name + "REG_SECRET_PLACEHOLDER"));
			}
			else Sys.GlobalReset();
		}
	}

	public virtual void Start () {

	}
	
	public virtual void Update () {
		
	}
}
