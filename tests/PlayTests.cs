/*
 * Follows the menu's play button: loading the chosen map behind a progress bar, showing the
 * hostage level's info first, and the rate dialog opening and closing.
 */
using UnityEngine;
using Xunit;

public class PlayTests : SceneTest {
	static int Count (string text, string part) {
		// Counts matches: n matches split the text into n + 1 pieces.
		return text.Split (part).Length - 1;
	}

	[Fact]
	public void PlayLoadsTheChosenMapOnceTheBarIsFull () {
		Ads.HasPlayedGame = false;
		Ads.LoadingAdsShowed = false;
		// weaponBtn is clicked while loading, and the test checks that the weapons panel stays
		// closed.
		Menu ("LevelBtn", "mission02", "PlayBtn", "weaponBtn");
		Assert.Equal (GameState.PROGRESS, GameR.gameState);
		Assert.True (Shown ("Progress"));
		Assert.False (Shown ("Store/Weapons"));
		Assert.Equal (1f, PlayerPrefs.GetFloat ("sensitivityValue", 0));
		Run ("frame 1");
		Assert.True (Shown ("map2/Bomb"));
		Assert.False (Shown ("Store"));
		Menu ("LevelBtn", "PlayBtn");
		// The first two plays log one ad between them, and with HasPlayedGame set the next play
		// logs another.
		Assert.Equal (1, Count (log.ToString (), "Ads.showAllAds()"));
		Ads.HasPlayedGame = true;
		Menu ("LevelBtn", "PlayBtn");
		Assert.Equal (2, Count (log.ToString (), "Ads.showAllAds()"));
	}

	[Fact]
	public void HostageModeShowsTheLevelInfoBeforeLoading () {
		Menu ("LevelBtn", "03RescueHostageBtn", "PlayBtn");
		Assert.Equal ("LEVEL 1", Label ("LevelInfo/Label"));
		Assert.Equal (GameState.LEVEL, GameR.gameState);
		Run ("StartBtn");
		Assert.False (Shown ("LevelInfo"));
		Assert.Equal (GameState.PROGRESS, GameR.gameState);
		Run ("frame 1");
		Assert.True (Shown ("map1/Hostage"));
	}

	[Fact]
	public void TheRateDialogRatesAndGoesBack () {
		Menu ("weaponBtn", "RateBtn");
		Assert.Equal (GameState.RATE, GameR.gameState);
		// Rate logs the rating call, and Close goes back to the weapons tab the dialog was opened
		// from.
		Run ("Rate", "Close");
		Assert.Contains ("U3dCallAndroid.rateGame()", log.ToString ());
		Assert.Equal (GameState.WEAPON, GameR.gameState);
		Assert.False (Shown ("PlayRate"));
	}
}
