/*
 * Clicks through the store's tabs and checks what each one shows and saves. It covers Shop.Buy's
 * coin rule, the tab panels, settings and defense upgrades, buying, equipping and filling weapons,
 * buying maps, the level grid's colours and pages, competitive settings and the rank board. Each
 * test starts as a new player with 1000 coins.
 */
using UnityEngine;
using Xunit;

public class StoreTests : SceneTest {
	[Fact]
	public void BuyTakesTheCoinsOnlyWhenTheyCoverThePrice () {
		Menu ();
		// Starting from 1000 coins, 3 × 100 leaves 700. Then 800 is more than 700, so nothing
		// changes, and 700 exactly empties the purse.
		Assert.Equal (3, Shop.Buy (3, 100));
		Assert.Equal (700, Coins ());
		Assert.Equal (0, Shop.Buy (8, 100));
		Assert.Equal (700, Coins ());
		Assert.Equal (7, Shop.Buy (7, 100));
		Assert.Equal (0, Coins ());
	}

	[Fact]
	public void EachTabShowsItsPanelAloneAndExitGoesBackToTheMenu () {
		string[] tabs = { "LevelBtn", "weaponBtn", "ShopBtn", "rankBtn", "SettingBtn" };
		string[] panels = { "Maps", "Weapons", "Shop", "Rank", "Settings" };
		// For each tab, only its own panel and Selected mark show, and the coin label stays at
		// 1000.
		for (int i = 0; i < tabs.Length; i++) {
			Menu (tabs [i]);
			for (int j = 0; j < tabs.Length; j++) {
				Assert.Equal (i == j, Shown ("Store/" + panels [j]));
				Assert.Equal (i == j, Shown ("Store/" + tabs [j] + "/Selected"));
			}
			Assert.Equal ("1000", Label ("CoinsBtn/Coins"));
		}
		Run ("CoinsBtn");
		Assert.True (Shown ("Store/Shop"));
		Assert.Contains ("sound ButtonClick", log.ToString ());
		Run ("ExitBtn");
		Assert.False (Shown ("Store"));
		Assert.True (Shown ("Menu"));
		Assert.Equal (GameState.MENU, GameR.gameState);
	}

	[Fact]
	public void SettingsSetTheSlidersAndUpgradeBuysDefense () {
		Menu ("SettingBtn", "Sensitivity=0.4", "SmoothSpeed=0.9");
		// Sensitivity 0.4 reads back as 1 and smooth speed 0.9 shows as 2.00, yet the sliders
		// themselves keep 0.4 and 0.9.
		Assert.Equal (1f, GameR.sensitivityValue, 4);
		Assert.Equal ("Smooth Speed:2.00", Label ("SmoothSpeedLabel"));
		// Thirty defense costs 30 coins, so 1000 becomes 970; asking for 971 with 970 left buys
		// nothing.
		Run ("Input=30", "Upgrade");
		Assert.Equal ("Defense:30", Label ("Defense"));
		Assert.Equal (970, Coins ());
		Assert.Equal ("970", Label ("CoinsBtn/Coins"));
		Run ("Input=971", "Upgrade", "weaponBtn", "SettingBtn");
		Assert.Equal ("Defense:30", Label ("Defense"));
		Assert.Equal (970, Coins ());
		Assert.Equal (0.4f, GameObject.Find ("Sensitivity").GetComponent<UISlider> ().value, 4);
		Assert.Equal (0.9f, GameObject.Find ("SmoothSpeed").GetComponent<UISlider> ().value, 4);
	}

	[Fact]
	public void WeaponsAreBoughtEquippedAndGetClips () {
		Menu ("weaponBtn");
		Assert.True (Shown ("WeaponW1/Equip"));
		Assert.Equal ("BUY", Label ("WeaponW2/Unlock/Label"));
		Assert.Equal ("500", Label ("WeaponW2/Price/Price"));
		Run ("WeaponW2", "BuyBtn");
		Assert.Equal (500, Coins ());
		Assert.True (Shown ("WeaponW2/Equip"));
		Assert.False (Shown ("WeaponW2/Price"));
		Assert.Equal ("EQUIP", Label ("WeaponW1/Unlock/Label"));
		Run ("WeaponW1/Unlock");
		Assert.True (Shown ("WeaponW1/Equip"));
		Assert.False (Shown ("WeaponW2/Equip"));
		// One AddClip takes the MP5 from 5 to 10 clips for 5 × 15 = 75 coins, leaving 425.
		Run ("EquipBtn", "WeaponW2/AddClip");
		Assert.True (Shown ("WeaponW2/Equip"));
		Assert.Equal ("10", Label ("WeaponW2/clips"));
		Assert.Equal (500 - 5 * 15, Coins ());
		Assert.Contains ("sound BuyBullet", log.ToString ());
		Assert.Contains ("sound Equip", log.ToString ());
	}

	[Fact]
	public void WeaponsAreRefusedWithoutTheCoinsOrTheWeapon () {
		// The AWP's 3000 is more than 1000 and the AK47 isn't owned, so neither click takes coins.
		Menu ("weaponBtn", "WeaponW4/Unlock", "WeaponW3/AddClip");
		Assert.Equal (1000, Coins ());
		Assert.False (GameR.weaponManager.GetWeapon (3).active);
		Assert.Equal ("BUY", Label ("WeaponW4/Unlock/Label"));
		Assert.Equal ("5", Label ("WeaponW3/clips"));
		Assert.Equal (GameStringR.cantBuyBullet, Label ("Message/Label"));
	}

	[Fact]
	public void LockedMapsAreBoughtWhenTheCoinsCoverThem () {
		// Mission02 is free and only gets selected, mission04's 1500 is more than 1000, and
		// mission03's 800 leaves 200.
		Menu ("LevelBtn", "mission02", "mission04");
		Assert.Equal (2, GameR.mapManager.curMapIndex);
		Assert.Equal (1000, Coins ());
		Assert.Equal ("1500", Label ("mission04/lock COIN/Result"));
		Run ("mission03");
		Assert.Equal (3, GameR.mapManager.curMapIndex);
		Assert.Equal (200, Coins ());
		Assert.False (Shown ("mission03/lock COIN"));
		Assert.True (Shown ("mission03/Map"));
		Assert.False (Shown ("mission02/Map"));
	}

	static string Background (string level) {
		return GameObject.Find (level + "/Background").GetComponent<UISprite> ().color.ToString ();
	}

	[Fact]
	public void TheLevelGridShowsSavedProgressAndPages () {
		// Map 0 is open up to level 3: earlier levels are green, the selected level is amber,
		// later ones grey, and level 1 shows 2 stars.
		const string green = "RGBA(0.220, 1.000, 0.220, 0.859)", grey = "RGBA(0.220, 0.220, 0.220, 0.859)", amber = "RGBA(1.000, 0.749, 0.000, 0.859)";
		PlayerPrefs.SetInt ("BreakBombLevel0", 3);
		PlayerPrefs.SetInt ("BreakBombStars0_1", 2);
		Menu ("LevelBtn");
		Assert.Equal (green, Background ("Level1"));
		Assert.True (Shown ("Level1/Stars2"));
		Assert.False (Shown ("Level1/Stars3"));
		Assert.Equal (amber, Background ("Level3"));
		Assert.Equal (grey, Background ("Level4"));
		// Level5 is beyond open level 3, so its click leaves level 2 selected.
		Run ("Level2", "Level5");
		Assert.Equal (2, BreakBombModeManager.curSelectLevel);
		Assert.Equal (amber, Background ("Level2"));
		Assert.Equal (green, Background ("Level3"));
		// Page two starts at level 9, and a second PreBtn stays on page one.
		Run ("NextBtn");
		Assert.Equal ("9", Label ("Level1/Num1"));
		Assert.Equal (grey, Background ("Level1"));
		Run ("PreBtn", "PreBtn");
		Assert.Equal ("1", Label ("Level1/Num1"));
	}

	[Fact]
	public void CompetitiveModeSetsTheEnemyCountAndAi () {
		Menu ("LevelBtn", "01CompetitiveBtn");
		Assert.True (Shown ("GangsterAndAi"));
		Assert.False (Shown ("Maps/Level"));
		Assert.Equal ("SET COUNT AND AI", Label ("ModeDesc"));
		// Eight reductions from 4 stop at 2, and one Add makes it 3.
		for (int i = 0; i < 8; i++) Run ("Reduce");
		Run ("Add");
		Assert.Equal (3, GangsterQModeManager.eCount);
		Assert.Equal ("3", Label ("ECount"));
		Run ("AiSlider=0.25");
		Assert.Equal (25, GangsterQModeManager.ai);
	}

	[Fact]
	public void TheRankBoardShowsSavedProgressAndAsksForBoards () {
		PlayerPrefs.SetInt ("BreakBombLevel0", 4);
		PlayerPrefs.SetInt ("HostageRescueLevel1", 3);
		PlayerPrefs.SetInt ("CWin1", 7);
		PlayerPrefs.SetInt ("CWin5", 20);
		// Each rank label reads one saved value (map 0's bomb level, map 1's wins, map 1's hostage
		// level), and two clicks ask for a leaderboard and achievements.
		Menu ("rankBtn", "Map1/Map1Mode2", "ACBtn");
		Assert.Equal ("4", Label ("Map1/Map1Mode1/Label"));
		Assert.Equal ("7", Label ("Map1/Map1Mode2/Label"));
		Assert.Equal ("3", Label ("Map2/Map1Mode3/Label"));
		Assert.Contains ("U3dCallAndroid.ShowLeaderboardsRequested(7, 5)", log.ToString ());
		Assert.Contains ("U3dCallAndroid.ShowAchievementsRequested(6)", log.ToString ());
	}
}
