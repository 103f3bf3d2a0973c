/*
 * Keeps the player's coins and defense, read from PlayerPrefs when built (1000 and 0 for a new
 * player) and saved on each set.
 */
using UnityEngine;

public class PlayerRManager {
	public static PlayerRManager player;
	public int coins;
	public int defense;
	public int CWin;

	public PlayerRManager () {
		coins = PlayerPrefs.GetInt ("coins", 1000);
		defense = PlayerPrefs.GetInt ("defense", 0);
	}

	public void setCoins (int c) {
		coins = c;
		PlayerPrefs.SetInt ("coins", c);
		StoreFps1.storeScript.updateStoreFps1 ();
	}

	public void setDefense (int d) {
		defense = d;
		PlayerPrefs.SetInt ("defense", d);
	}

	// the competitive wins on that map (1 to 5)
	public void getCWin (int map) {
		// Fills the CWin field instead of returning the count, so read CWin after the call.
		CWin = PlayerPrefs.GetInt ("CWin" + map, 0);
	}
}
