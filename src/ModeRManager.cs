using UnityEngine;

// the chosen mode, and the progress that the gameplay saves: maps 0 to 4, levels from 1
public class ModeRManager {
	public GameMode curMode = (GameMode)PlayerPrefs.GetInt ("curMode", (int)GameMode.BreakBomb);

	public void setCurMode (GameMode mode) {
		curMode = mode;
		PlayerPrefs.SetInt ("curMode", (int)mode);
	}

	// the highest level open on that map
	public int getBombBreakModeLevel (int map) {
		return PlayerPrefs.GetInt ("BreakBombLevel" + map, 1);
	}

	public int getHostageRescueModeLevel (int map) {
		return PlayerPrefs.GetInt ("HostageRescueLevel" + map, 1);
	}

	// 0 to 3
	public int getStars (GameMode mode, int map, int level) {
		return PlayerPrefs.GetInt (mode + "Stars" + map + "_" + level, 0);
	}
}
