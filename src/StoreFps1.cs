/*
 * Runs the out-of-game menu, with tabs for weapons, shop, map and level choice, ranks and
 * settings. One OnClick handler dispatches on the clicked button's GameObject name. Each Show
 * method sets GameR.gameState, activates its own panel, hides the others, highlights a tab and
 * refreshes the coin label. Purchases go through Shop.Buy, and only a positive return commits an
 * unlock or a stock change. Play either starts an async scene load, held until OnGUI sees it near
 * done and CompleteSlider lets it activate, or opens the level info screen for hostage rescue.
 */
using UnityEngine;
using System.Collections;

public class StoreFps1 : MonoBehaviour
{
	/// <summary>
	/// Static handle set in Awake so other scripts can open these panels.
	/// </summary>
	public static StoreFps1 storeScript;
	public GameObject storeFps1;
	public GameObject wpFps1;
	public GameObject shopFps1;
	public GameObject setFps1;
	public GameObject mapFps1;
	public GameObject rankFps1;

	public Transform wpBtn;
	public Transform shopBtn;
	public Transform setBtn;
	public Transform mapBtn;
	public Transform rankBtn;
	/// <summary>
	/// Tab markers indexed 0 map, 1 weapons, 2 shop, 3 rank and 4 settings, matching the indices
	/// the Show methods pass.
	/// </summary>
	public Transform[] selectedTab;
	public UILabel coins;

	public Transform[] maps;

    /// <summary>
    /// Mode highlights indexed 0 competitive, 1 break bomb and 2 hostage rescue, as chosen in
    /// ShowMode.
    /// </summary>
    public Transform[] selectModes;
    public Transform[] modes;
    

	public Transform[] wpList;
	private float wpScaleX;
	private float wpScaleY;

	public UISlider smoothSpeedSlider;
	public UILabel smoothSpeedLabel;

	public UISlider sensitivity;
	public UILabel sensitivityValue;

	public UILabel defense;
	public UILabel input;

	public UILabel[] levelModes;
    public UILabel[] customModes;
    public UILabel[] hostageModes;

	public GameObject wVFreeCoinsBtn;

	/// <summary>
	/// Zero-based index of the weapon last picked from the list; button WeaponW3 gives 2.
	/// </summary>
	private int curWp;
	/// <summary>
	/// Level buttons per page; page p shows levels p*8+1 to p*8+8.
	/// </summary>
	private int levelCount = 8;
	public Transform level;
    public Transform lr;
    public Transform gangsterAndAiSet;

    public UILabel modeDesc;

	/// <summary>
	/// Level to highlight, copied to or from the mode manager's static selection in ShowMapsInfo.
	/// </summary>
	private int curSelectLevel = 1;
	/// <summary>
	/// Zero-based page of the level grid; PreBtn never takes it below 0.
	/// </summary>
	private int curPage;

    public UILabel eCount;
    public UISlider eAiSlider;

    /// <summary>
    /// Set by loadScene to "map" plus the current map index, so map 3 loads "map3".
    /// </summary>
    public static string LScene = "map"; 

	/// <summary>
	/// Runs before any Start, so the static handle exists early and the store begins with every
	/// panel hidden.
	/// </summary>
	void Awake ()
	{
		storeScript = this;
		HideAll ();
	}

	void Update ()
	{
	}

	/// <summary>
	/// Refreshes only the coin label, without touching panels or state.
	/// </summary>
	public void updateStoreFps1 ()
	{
		coins.text = "" + PlayerRManager.player.coins;
	}

    /// <summary>
    /// Every mode except hostage rescue takes the default branch, which starts loading the current
    /// map's scene and shows the progress bar. Hostage rescue opens the level info screen instead.
    /// </summary>
    private void ShowPlayDelay()
    {
        GameMode gameMode = GameR.modeManager.curMode;
        switch (gameMode)
        {
            default:
                StartCoroutine(loadScene());
                ShowProgressUI();
                break;
            case GameMode.HostageRescue:
                

                LevelInfoFps1.levelInfoFps1.ShowLevelInfo(true);
                break;

        }
        
    }

	public void OnClick ()
	{
		// Ignores all clicks while the load progress is showing.
		if (GameR.gameState == GameState.PROGRESS) {
			return;
		}

		// Most branches end with the generic click sound. Branches that play their own sound clear
		// this flag, and early returns skip the sound.
		bool isPlaySound = true;
		// Dispatch is by the button GameObject's name, so renaming a button in the scene detaches
		// it from its case.
		string name=UIButton.current.gameObject.name;

		switch (name) {

		case "WatchVideo":
			UnityAds.unityads.ShowRewardAds ();
			break;	
		
		case "Task":
			break;
		case "Game1":
			U3dCallAndroid.OpenDownload("com.example.promoted.game");
			break;

		case "ACBtn":

			// Takes the highest of three values over five maps: 30% of competitive wins
			// (truncated), the bomb level and the hostage level. For example, 17 wins gives 5.
			int maxLevel = 0;
            for (int i = 0; i < 5; i++)
            {
                // getCWin is called before each read of CWin. It takes the 1-based map number,
                // while the mode level getters take the 0-based index.
                PlayerRManager.player.getCWin(i + 1);
				if(maxLevel < PlayerRManager.player.CWin * 0.3f)
				{
					maxLevel = (int)(PlayerRManager.player.CWin * 0.3f);
				}

				int breakBombLevel = GameR.modeManager.getBombBreakModeLevel(i);
				if(maxLevel < breakBombLevel)
				{
					maxLevel = breakBombLevel;
				}

				int hostageRescueLevel = GameR.modeManager.getHostageRescueModeLevel(i);
				if(maxLevel < hostageRescueLevel)
				{
					maxLevel = hostageRescueLevel;
				}
            }

			U3dCallAndroid.ShowAchievementsRequested(maxLevel);
			break;
		case "DHModeBtn":

			break;

		case "ExitBtn":
			HideAll ();
			MenuFps1.menuScript.ShowMenu ();
			break;
		case "weaponBtn":
			ShowWp ();
			break;
		case "ShopBtn":
			ShowShop ();
			break;
		case "LevelBtn":
			ShowLevel (false);
			break;
		case "SettingBtn":
			ShowSetting ();
			break;
		case "rankBtn":
			ShowRank ();
			break;
		case "CoinsBtn":
			ShowShop ();
            break;
        case "FreeCoinsBtn":
            // In the Windows editor this grants 10,000,000 coins directly and returns without the
            // click sound; on other platforms it shows a rewarded ad.
            if (Application.platform == RuntimePlatform.WindowsEditor)
            {
                PlayerRManager.player.setCoins(PlayerRManager.player.coins + 10000000);
                return;
            }
            else
            {
                UnityAds.unityads.ShowRewardAds();
            }

			break;
		case "WVFreeCoinsBtn":
			UnityAds.unityads.ShowRewardAds();
			break;
		case "PlayBtn":
            // Before a game has been played, the ads show only once, tracked by LoadingAdsShowed;
            // afterwards they show on every Play.
            ShowPlayDelay();
			if(!Ads.HasPlayedGame)
			{
				if(!Ads.LoadingAdsShowed)
				{
					Ads.ads.showAllAds();
					Ads.LoadingAdsShowed = true;
				}
			
			}
			else
			{
				Ads.ads.showAllAds();
			}

            break;
        // Maps 1 and 2 need no purchase, while maps 3 to 5 are bought on first selection.
        // GetMapByIndex is zero-based and SetCurMapIndex takes the 1-based number, so mission03
        // checks index 2 and sets 3.
        case "mission01":
            GameR.mapManager.SetCurMapIndex(1);
            ShowLevel(false);
            break;
        case "mission02":
            GameR.mapManager.SetCurMapIndex(2);
			ShowLevel(false);
			break;
		case "mission03":
			MapR map3 = GameR.mapManager.GetMapByIndex(2);
			if(map3.active)
			{
				GameR.mapManager.SetCurMapIndex(3);
				ShowLevel(false);
			}
			else
			{
				// A positive count from Shop.Buy means the purchase went through. Only then is the
				// map made current, marked active and the level panel shown.
				if(Shop.Buy(1, map3.price) > 0)
				{
					GameR.mapManager.SetCurMapIndex(3);
					map3.setActive(true);
					ShowLevel(false);
				}
			}

			break;
		case "mission04":
			MapR map4 = GameR.mapManager.GetMapByIndex(3);
			if(map4.active)
			{
				GameR.mapManager.SetCurMapIndex(4);
				ShowLevel(false);
			}
			else
			{
				if(Shop.Buy(1, map4.price) > 0)
				{
					GameR.mapManager.SetCurMapIndex(4);
					map4.setActive(true);
					ShowLevel(false);
				}
			}
			
            break;
        case "mission05":
			MapR map5 = GameR.mapManager.GetMapByIndex(4);
			if(map5.active)
			{
				GameR.mapManager.SetCurMapIndex(5);
				ShowLevel(false);
			}
			else
			{
				if(Shop.Buy(1, map5.price) > 0)
				{
					GameR.mapManager.SetCurMapIndex(5);
					map5.setActive(true);
					ShowLevel(false);
				}
			}
            break;
		case "PreBtn":

			// Returns at page 0, which also skips the click sound.
			if(curPage <= 0)
			{
				return;
			}
			curPage--;
			ShowLevel(false);
			break;
		case "NextBtn":

			curPage++;
			ShowLevel(false);
			break;

		case "BuyBtn":
			isPlaySound = false;
			GameSoundResR.gameSoundRes.PlayBuyBullet();
			// Buys the weapon from the last WeaponW row clicked; a successful buy both unlocks and
			// equips it.
			WeaponR curWeapon = GameR.weaponManager.GetWeapon (curWp);
			if (Shop.Buy (1, curWeapon.price) > 0) {
				curWeapon.setActive (true, false);
				GameR.weaponManager.EquipeGun (curWp);
				ShowWp ();
			}
			break;
		case "AddClip":
			// Weapon index comes from the parent's name, so parent WeaponW4 gives index 3; a
			// parent name left without a number makes int.Parse throw.
			string wp = UIButton.current.transform.parent.name.Replace ("WeaponW", string.Empty);
			int weapon = int.Parse (wp) - 1;
			WeaponR addClipW = GameR.weaponManager.GetWeapon (weapon);
			if (!addClipW.active) {
				ShowMessage.msg.showMsg (GameStringR.cantBuyBullet);
				return;
			}
			
			int bulletsPrice = addClipW.getClipPrice ();

			// Asks for 5 clips at the per-clip price and adds whatever count Shop.Buy returns to
			// the weapon's clips.
			int clipsBought = Shop.Buy (5, bulletsPrice);
			if (clipsBought > 0) {
				addClipW.setClips (addClipW.clips + clipsBought, false);
				ShowWp ();
				GameR.gameSoundRes.PlayBuyBullet ();
			}
			break;
		// Acts as buy for a locked weapon and as equip for an owned one, matching the BUY and
		// EQUIP labels ShowWp puts on this button.
		case "Unlock":
			string wpString = UIButton.current.transform.parent.name.Replace ("WeaponW", string.Empty);
			int wpInt = int.Parse (wpString) - 1;
			WeaponR wp1 = GameR.weaponManager.GetWeapon (wpInt);
			if (!wp1.active) {
                isPlaySound = false;
				GameSoundResR.gameSoundRes.PlayBuyBullet ();
				if (Shop.Buy (1, wp1.price) > 0) {
					wp1.setActive (true, false);
					GameR.weaponManager.EquipeGun (wpInt);
					ShowWp ();
				}
			} else {
                isPlaySound = false;
				GameSoundResR.gameSoundRes.PlayEquip ();
				GameR.weaponManager.EquipeGun (wpInt);
				ShowWp ();
			}
			break;
		case "EquipBtn":
            isPlaySound = false;
			GameSoundResR.gameSoundRes.PlayEquip ();
			GameR.weaponManager.EquipeGun (curWp);
			ShowWp ();
			break;

		case "Upgrade":
			// input holds the requested defense points, bought at unit price 1. Non-numeric text
			// makes int.Parse throw, and zero or negative values do nothing.
			int defenseAdd = int.Parse (input.text);
			if (defenseAdd > 0) {
                int defenseBought = Shop.Buy(defenseAdd, 1);
                if (defenseBought > 0)
                {
					PlayerRManager.player.setDefense(PlayerRManager.player.defense + defenseBought);
					ShowSetting();
				}
			}
			break;


        // Mode buttons set the current mode and reopen the level panel, which ShowLevel lays out
        // for that mode.
        case "02BreakBombBtn":
            GameR.modeManager.setCurMode(GameMode.BreakBomb);
			ShowLevel(false);
			break;
		case "03RescueHostageBtn":
            GameR.modeManager.setCurMode(GameMode.HostageRescue);
			ShowLevel(false);
            break;
        case "01CompetitiveBtn":
            GameR.modeManager.setCurMode(GameMode.CompetitiveMode);
			ShowLevel(false);
            break;
        case "Add":
            GangsterQModeManager.eCount++;
            eCount.text = "" + GangsterQModeManager.eCount;
            break;
        case "Reduce":
            // Reduce cannot take the enemy count below 2, and hitting that floor returns without
            // the click sound.
            if(GangsterQModeManager.eCount <= 2)
            {
                return;
            }
            GangsterQModeManager.eCount--;
            eCount.text = "" + GangsterQModeManager.eCount;
            break;
        //leaderboards;
        case "Map1Mode1":
            // Leaderboard ids are offset by mode: bomb uses the map number, competitive adds 4 and
            // hostage adds 8. For parent Map2 that gives 2, 6 and 10.
            int breakBombMap = int.Parse(UIButton.current.transform.parent.name.Replace("Map", string.Empty));
            U3dCallAndroid.ShowLeaderboardsRequested(GameR.modeManager.getBombBreakModeLevel(breakBombMap - 1), breakBombMap);
            break;
        case "Map1Mode2":
            int competitiveMap = int.Parse(UIButton.current.transform.parent.name.Replace("Map", string.Empty));
			PlayerRManager.player.getCWin(competitiveMap);
			U3dCallAndroid.ShowLeaderboardsRequested(PlayerRManager.player.CWin, (4 + competitiveMap));
            break;
        case "Map1Mode3":
            int hostageRescueMap = int.Parse(UIButton.current.transform.parent.name.Replace("Map", string.Empty));
            U3dCallAndroid.ShowLeaderboardsRequested(GameR.modeManager.getHostageRescueModeLevel(hostageRescueMap - 1), (8 + hostageRescueMap));
            break;
        default:
            if (name.StartsWith("Level"))
            {
                // Converts the button's page-relative number to a level: button Level3 on page 1
                // is 3 + 8 = 11.
                int level = int.Parse(name.Replace("Level", string.Empty)) + levelCount * curPage;
				Debug.Log("level:" + level);
				// preLevel is the level reached on the current map, with the getters taking the
				// 0-based index; competitive mode keeps it at 1.
				int preLevel=1;
				switch(GameR.modeManager.curMode)
				{
					case GameMode.BreakBomb:
                        preLevel = GameR.modeManager.getBombBreakModeLevel(GameR.mapManager.curMapIndex - 1);
						break;

					case GameMode.HostageRescue:
                        preLevel = GameR.modeManager.getHostageRescueModeLevel(GameR.mapManager.curMapIndex - 1);
						break;

					case GameMode.CompetitiveMode:
                        break;
				}
				// Only levels up to preLevel can be selected; clicking a higher one only plays the
				// click sound.
				if (level <= preLevel)
				{
					switch(GameR.modeManager.curMode)
					{
						case GameMode.BreakBomb:
                            BreakBombModeManager.curSelectLevel = level;
							break;

						case GameMode.HostageRescue:
                            HostageRescueModeManager.curSelectLevel = level;
							break;

						case GameMode.CompetitiveMode:
							break;
					}

					// Passing true makes ShowMapsInfo keep this stored selection instead of
					// resetting it to the reached level.
					ShowLevel(true);

				}
				
			}
            else if (name.StartsWith("WeaponW"))
            {
                // Selecting a weapon row: WeaponW1 maps to index 0.
                curWp = int.Parse(name.Replace("WeaponW", string.Empty)) - 1;
                ShowWp();
            }
            break;


		}
        if (isPlaySound)
        {
            GameSoundResR.gameSoundRes.ButtonClick();
        }
        
    }


    private void ShowSelectedTab(int tabIndex)
    {
        // Activates only the marker at tabIndex; an index outside the array leaves all markers
        // hidden.
        for (int i = 0; i < selectedTab.Length; i++)
        {
            if (i == tabIndex)
            {
                selectedTab[i].gameObject.SetActive(true);
            }
            else
            {
                selectedTab[i].gameObject.SetActive(false);
            }
        }
    }

	public void ShowWp ()
	{
		GameR.gameState = GameState.WEAPON;

		storeFps1.SetActive (true);
		wpFps1.SetActive (true);
		shopFps1.SetActive (false);
		setFps1.SetActive (false);
		mapFps1.SetActive (false);
		rankFps1.SetActive (false);

		ShowSelectedTab (1);
		
		WeaponR wp1 = GameR.weaponManager.GetWeapon (curWp);
		// Rows are matched to weapons by position, so wpList order must follow the weapon
		// manager's indices. Each row needs children Name, Price/Price, clips, Unlock/Label, Equip
		// and Sprite.
		for (int i = 0; i < wpList.Length; i++) {

			wp1 = GameR.weaponManager.GetWeapon (i);
			UILabel wpName = wpList [i].FindChild ("Name").GetComponent<UILabel> ();
			wpName.text = wp1.name;

			Transform priceBtn = wpList [i].FindChild ("Price");
			UILabel priceLabel = priceBtn.FindChild ("Price").GetComponent<UILabel> ();
			UILabel clipsLabel = wpList [i].FindChild ("clips").GetComponent<UILabel> ();
			UILabel unlockLabel = wpList [i].FindChild ("Unlock").FindChild ("Label").GetComponent<UILabel> ();
            GameObject equipeBtn = wpList[i].FindChild("Equip").gameObject;

			clipsLabel.text = "" + wp1.clips;
			// For an owned weapon the price is hidden: the equipped one shows the Equip marker and
			// others an EQUIP button. For one not owned, the price and a BUY button show.
			if (wp1.active) {
				priceBtn.gameObject.SetActive (false);
				if (GameR.weaponManager.CheckCurGunEquiped (i)) {
					unlockLabel.parent.transform.gameObject.SetActive (false);
					equipeBtn.SetActive(true);
				} else {

					unlockLabel.text = "EQUIP";
					unlockLabel.parent.transform.gameObject.SetActive (true);
					equipeBtn.SetActive(false);
				}

			} else {
				priceLabel.text = "" + wp1.price;
				priceBtn.gameObject.SetActive (true);
				unlockLabel.text = "BUY";
				unlockLabel.parent.transform.gameObject.SetActive (true);
				equipeBtn.SetActive(false);
			}

			UISprite wpSprite = wpList [i].FindChild ("Sprite").GetComponent<UISprite> ();
		}
		

		coins.text = "" + PlayerRManager.player.coins;
	}

	public void ShowRank ()
	{
        GameR.gameState = GameState.WEAPON;


        storeFps1.SetActive(true);
        wpFps1.SetActive(false);
        shopFps1.SetActive(false);
        setFps1.SetActive(false);
        mapFps1.SetActive(false);
        rankFps1.SetActive(true);

        ShowSelectedTab(3);

        // Fills four rows: bomb and hostage levels by 0-based map index, competitive wins by
        // calling getCWin(i + 1) and then reading CWin.
        for (int i = 0; i < 4; i++)
        {
            levelModes[i].text = "" + GameR.modeManager.getBombBreakModeLevel(i);
            hostageModes[i].text = "" + GameR.modeManager.getHostageRescueModeLevel(i);
            PlayerRManager.player.getCWin(i + 1);
            customModes[i].text = "" + PlayerRManager.player.CWin;
        }
        coins.text = "" + PlayerRManager.player.coins;
        

    }

	public void ShowShop ()
	{
		GameR.gameState = GameState.SHOP2;

		storeFps1.SetActive (true);
		wpFps1.SetActive (false);
		shopFps1.SetActive (true);
		setFps1.SetActive (false);
		mapFps1.SetActive (false);
		rankFps1.SetActive (false);

        ShowSelectedTab(2);

        // The watch-video free coins button is hidden every time the shop opens.
        wVFreeCoinsBtn.SetActive(false);

		coins.text = "" + PlayerRManager.player.coins;
	}

    private void ShowSelectedMode(int modeIndex)
    {
        for(int i = 0; i < selectModes.Length; i++)
        {
            if(i == modeIndex)
            {
                selectModes[i].gameObject.SetActive(true);
            }
            else
            {
                selectModes[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Highlights the current mode and sets the hint text; a mode outside these three leaves both
    /// unchanged.
    /// </summary>
    public void ShowMode()
    {
        switch (GameR.modeManager.curMode)
        {
            case GameMode.BreakBomb:

				ShowSelectedMode(1);
                modeDesc.text = "CHOOSE LEVEL";
                break;
            case GameMode.HostageRescue:
				modeDesc.text = "CHOOSE LEVEL";
				ShowSelectedMode(2);
                break;
 
            case GameMode.CompetitiveMode:
				modeDesc.text = "SET COUNT AND AI";
                ShowSelectedMode(0);
                break;

        }
    }

	public void ShowLevel (bool bSelectedLevel)
	{
        // ShowMode runs first so the mode highlight and hint match before the panels are laid out.
        ShowMode();
		GameR.gameState = GameState.LEVEL;

		storeFps1.SetActive (true);
		wpFps1.SetActive (false);
		shopFps1.SetActive (false);
		setFps1.SetActive (false);
		mapFps1.SetActive (true);
		rankFps1.SetActive (false);

        ShowSelectedTab(0);

		// maps[i] is the highlight for map i+1 and shows only for the current map. Its parent's
		// "lock COIN" child shows the unlock price while map i is inactive.
		for (int i = 0; i < maps.Length; i++) {
            if (GameR.mapManager.curMapIndex == (i+1))
            {
				maps[i].gameObject.SetActive (true);
			}
            else
            {
                maps[i].gameObject.SetActive(false);
            }
            MapR mapI = GameR.mapManager.GetMapByIndex(i);
			Transform lockCoin = maps[i].parent.FindChild("lock COIN");

			if(mapI.active)
			{
				lockCoin.gameObject.SetActive(false);
			}
			else
			{
				lockCoin.gameObject.SetActive(true);
				lockCoin.FindChild("Result").GetComponent<UILabel>().text = "" + mapI.price;
			}
		}

        // Bomb and hostage modes show the paged level grid; competitive mode shows the enemy count
        // and AI controls instead.
        switch (GameR.modeManager.curMode)
        {
            case GameMode.HostageRescue:
            case GameMode.BreakBomb:
				gangsterAndAiSet.gameObject.SetActive(false);
				lr.gameObject.SetActive(true);
				level.gameObject.SetActive(true);
                ShowMapsInfo(bSelectedLevel);
                break;
            case GameMode.CompetitiveMode:
				gangsterAndAiSet.gameObject.SetActive(true);
				level.gameObject.SetActive(false);
            	lr.gameObject.SetActive(false);
                ShowAiAndECount();
                break;


        }


		coins.text = "" + PlayerRManager.player.coins;
		
	}

    /// <summary>
    /// Lays out one page of levelCount buttons. Each is tinted unlocked or locked against the level
    /// reached on the current map and shows 0 to 3 stars when unlocked. The selected level gets the
    /// highlight tint.
    /// </summary>
    void ShowMapsInfo(bool bSelectedLevel)
    {
        for (int i = 0; i < levelCount; i++)
        {
            // curLevel is 1-based: page 2, slot 0 gives 2*8 + 0 + 1 = 17.
            int curLevel = curPage * levelCount + i + 1;

            UILabel levelNum = level.FindChild("Level" + (i + 1)).FindChild("Num1").GetComponent<UILabel>();
            levelNum.text = "" + (curLevel);
            UISprite bk = level.FindChild("Level" + (i + 1)).FindChild("Background").GetComponent<UISprite>();

            Transform star1 = level.FindChild("Level" + (i + 1)).FindChild("Stars1");
            Transform star2 = level.FindChild("Level" + (i + 1)).FindChild("Stars2");
            Transform star3 = level.FindChild("Level" + (i + 1)).FindChild("Stars3");

			int preLevel = 1;
            switch (GameR.modeManager.curMode)
            {

                case GameMode.BreakBomb:
					preLevel = GameR.modeManager.getBombBreakModeLevel(GameR.mapManager.curMapIndex - 1);
                    break;

                case GameMode.HostageRescue:
					preLevel = GameR.modeManager.getHostageRescueModeLevel(GameR.mapManager.curMapIndex - 1);
                    break;

                case GameMode.CompetitiveMode:
                    break;
            }

            Debug.Log("modelevelmodelevelmodelevelmodelevelmodelevel:" + preLevel);

			if (preLevel >= curLevel)
			{
				bk.color = new Color(0.21960784f, 1f, 0.21960784f,0.85882354f);
				// getStars takes the mode, the zero-based map index and the 1-based level; a value
				// outside 0 to 3 leaves the stars as they were.
				int s = GameR.modeManager.getStars(GameR.modeManager.curMode,GameR.mapManager.curMapIndex-1, curLevel);

				switch(s)
				{
					case 0:
						star1.gameObject.SetActive(false);
						star2.gameObject.SetActive(false);
						star3.gameObject.SetActive(false);
						break;

					case 1:
						star1.gameObject.SetActive(true);
						star2.gameObject.SetActive(false);
						star3.gameObject.SetActive(false);
						break;

					case 2:
						star1.gameObject.SetActive(true);
						star2.gameObject.SetActive(true);
						star3.gameObject.SetActive(false);
						break;

					case 3:
						star1.gameObject.SetActive(true);
						star2.gameObject.SetActive(true);
						star3.gameObject.SetActive(true);
						break;
				}
			}
			else
			{
				bk.color = new Color(0.21960784f, 0.21960784f, 0.21960784f, 0.85882354f);
				star1.gameObject.SetActive(false);
				star2.gameObject.SetActive(false);
				star3.gameObject.SetActive(false);
				Debug.Log("LevelLock");
			}

			// With no chosen level, the selection defaults to the reached level and is pushed to
			// the mode manager, so reaching 5 highlights level 5. With a chosen level, the stored
			// selection is read back.
			if(!bSelectedLevel)
			{
				curSelectLevel = preLevel;
				switch(GameR.modeManager.curMode)
				{
					case GameMode.BreakBomb:
						BreakBombModeManager.curSelectLevel = curSelectLevel;
						break;

					case GameMode.HostageRescue:
						HostageRescueModeManager.curSelectLevel = curSelectLevel;
						break;

					case GameMode.CompetitiveMode:
						break;
				}
			}
			else
			{
				switch(GameR.modeManager.curMode)
				{
					case GameMode.BreakBomb:
						curSelectLevel = BreakBombModeManager.curSelectLevel;
						break;
					
					case GameMode.HostageRescue:
						curSelectLevel = HostageRescueModeManager.curSelectLevel;
						break;

					case GameMode.CompetitiveMode:
						break;
				}
			}
			Debug.Log("curSelectLevelcurSelectLevelcurSelectLevelcurSelectLevel:" + curSelectLevel);
			// The highlight tint replaces the unlocked tint set above.
			if(curSelectLevel == curLevel)
			{
				bk.color = new Color(1,0.7490196f,0f, 0.85882354f);
			}
        }
    }

	

	public void ShowSetting ()
	{
		GameR.gameState = GameState.SETTING;

		storeFps1.SetActive (true);
		wpFps1.SetActive (false);
		shopFps1.SetActive (false);
		mapFps1.SetActive (false);
		rankFps1.SetActive (false);

		// The slider maps to the value by v = (s + 0.1) * 2, so s = v * 0.5 - 0.1: sensitivity 1.0
		// gives slider 0.4, and slider 0 to 1 covers 0.2 to 2.2.
		sensitivity.value = GameR.sensitivityValue * 0.5f - 0.1f;
		sensitivityValue.text = "Adjust Sensitivity:" + GameR.sensitivityValue;

		defense.text = "Defense:" + PlayerRManager.player.defense;

		smoothSpeedSlider.value = GameR.smoothSpeed * 0.5f - 0.1f;
		smoothSpeedLabel.text = "Smooth Speed:" + GameR.smoothSpeed;

		setFps1.SetActive (true);
        ShowSelectedTab(4);
		coins.text = "" + PlayerRManager.player.coins;
	}

	public void SensitivityChange ()
	{
		// Inverse of the mapping in ShowSetting: slider 0.4 gives 1.00.
		GameR.sensitivityValue = (sensitivity.value + 0.1f) * 2;

		sensitivityValue.text = "Adjust Sensitivity:" + GameR.sensitivityValue.ToString("0.00");
	}

	public void SmoothSpeedChange ()
	{
		// Same slider mapping as sensitivity: slider 0 gives 0.2 and slider 1 gives 2.2.
		GameR.smoothSpeed = (smoothSpeedSlider.value + 0.1f) * 2;
		smoothSpeedLabel.text = "Smooth Speed:" + GameR.smoothSpeed.ToString("0.00");
	}

	/// <summary>
	/// Hides every store panel but leaves the game state unchanged.
	/// </summary>
	public void HideAll ()
	{
		storeFps1.SetActive (false);
		wpFps1.SetActive (false);
		shopFps1.SetActive (false);
		setFps1.SetActive (false);
		mapFps1.SetActive (false);
		rankFps1.SetActive (false);
	}

	
    /// <summary>
    /// Loads the scene asynchronously with activation held back; Unity then stops reporting
    /// progress at 0.9 until CompleteSlider sets allowSceneActivation.
    /// </summary>
    IEnumerator loadScene()
    {
        LScene = "map" + GameR.mapManager.curMapIndex;
		Debug.Log (LScene);
        GameR.async = Application.LoadLevelAsync(LScene);
        GameR.async.allowSceneActivation = false;

        // Yielding on the operation keeps the coroutine alive until the load finishes.
        yield return GameR.async;
    }

    public void ShowAiAndECount()
    {
        eCount.text = "" + GangsterQModeManager.eCount;
        // AI is stored as 0 to 100 but shown on a 0 to 1 slider, so 75 shows as 0.75.
        eAiSlider.value = GangsterQModeManager.ai / 100.0f;
    }

    public void AiSliderChange()
    {
        // Truncates, so slider 0.756 stores 75.
        GangsterQModeManager.ai = (int)(eAiSlider.value * 100.0f);
    }

    
    /// <summary>
    /// Progress bar for the scene load, shown by ShowProgressUI and filled by OnGUI.
    /// </summary>
    public UISlider slider;

	/// <summary>
	/// While in PROGRESS, mirrors load progress onto the bar. The 0.9 threshold matches where
	/// progress stops while activation is held.
	/// </summary>
	void OnGUI()
	{
		if (GameR.gameState == GameState.PROGRESS)
		{
			slider.value = GameR.async.progress;
			if(GameR.async.progress>= 0.9f || GameR.async.isDone)
			{
				// OnGUI can run several times per frame, so this may schedule CompleteSlider more
				// than once; each call only sets the same flag. The 0.1 s delay lets the bar draw
				// full before the scene switches.
				Invoke("CompleteSlider",0.1f);
				slider.value = 1;
			}
			
		}

	}
    /// <summary>
    /// Lets the held scene activate; it is reached only through the Invoke in OnGUI.
    /// </summary>
    public void CompleteSlider()
	{
		GameR.async.allowSceneActivation = true;
	}

	/// <summary>
	/// Applies the current sensitivity and smooth speed through GameR's setters, then enters
	/// PROGRESS. That state makes OnClick ignore clicks and OnGUI track the load.
	/// </summary>
	public void ShowProgressUI()
	{
		GameR.SetSensitivityValue (GameR.sensitivityValue);
		GameR.SetSmoothSpeed (GameR.smoothSpeed);

		GameR.SetGameState (GameState.PROGRESS);
        
        slider.gameObject.SetActive(true);
	}
}
