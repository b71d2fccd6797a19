/*
 * Checks the saved launch bookkeeping across relaunches: the counter, the reset of edited
 * progress, settings out of range, the label's language, and that reload starts a new game.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class LaunchTests : SceneTest {
	[Fact]
	public void FirstLaunchSeedsAndLaterLaunchesCount () {
		Assert.Equal(1, Globals.launchCounter);
		Assert.Equal("Player", PlayerPrefs.GetString("PlayerName"));
		Assert.Equal(1, PlayerPrefs.GetInt("SettingsSound"));
		Relaunch();
		Relaunch();
		Assert.Equal(3, Globals.launchCounter);
		Assert.Equal(3, PlayerPrefs.GetInt("SystemCounter"));
	}

	[Fact]
	public void EditedProgressIsResetAndCountsOnFromThere () {
		Relaunch();
		PlayerPrefs.SetInt("PlayerBestScore", 500);
		Relaunch();
		Assert.Equal(0, Globals.bestScore);
		Assert.Equal(0, PlayerPrefs.GetInt("PlayerBestScore"));
		// The edited score fails the saved check, so counting starts over: 1 here, 2 after the
		// next relaunch.
		Assert.Equal(1, PlayerPrefs.GetInt("SystemCounter"));
		Relaunch();
		Assert.Equal(2, Globals.launchCounter);
	}

	[Fact]
	public void OutOfRangeSettingsGoBackToTheDefault () {
		PlayerPrefs.SetInt("SettingsSound", 7);
		PlayerPrefs.SetInt("SettingsGraphics", -1);
		Relaunch();
		Assert.Equal(1, Globals.sound);
		Assert.Equal(1, Globals.graphics);
		Assert.Equal(1, PlayerPrefs.GetInt("SettingsGraphics"));
		Assert.Equal(2, Globals.launchCounter);
	}

	[Fact]
	public void LabelFollowsTheSystemLanguage () {
		var culture = CultureInfo.CurrentUICulture;
		try {
			CultureInfo.CurrentUICulture = new CultureInfo("en-US");
			Relaunch();
			Assert.Equal("Distance", GameObject.Find("DistanceLabel").GetComponent<UnityEngine.UI.Text>().text);
			CultureInfo.CurrentUICulture = new CultureInfo("ru-RU");
			Relaunch();
			Assert.Equal("Расстояние", GameObject.Find("DistanceLabel").GetComponent<UnityEngine.UI.Text>().text);
			Assert.Equal("Расстояние", Lang.strDistance);
		}
		finally {
			// Puts back the culture so that later tests get the original language.
			CultureInfo.CurrentUICulture = culture;
		}
	}

	[Fact]
	public void ReloadStartsANewGame () {
		Run(1, KeyCode.R);
		Assert.True(Globals.gameOver);
		GameObject.Find("ReloadButton").GetComponent<ReloadLevel>().Reload();
		Run(1);
		var plate = GameObject.Find("Plate").transform;
		var x = plate.position.x;
		Run(10);
		Assert.False(Globals.gameOver);
		Assert.Equal(State.game, Globals.gameState);
		// -1.4 is the start height, 0.6 above the plate top at -2, so after ten frames the player
		// still stands there.
		Assert.Equal(-1.4, player.transform.position.y, 0.01);
		Assert.True(plate.position.x < x);
		// One reload adds one launch, from 1 to 2.
		Assert.Equal(2, Globals.launchCounter);
	}
}
