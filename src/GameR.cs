/*
 * Awake resets the state shared by the menu and the gameplay: a MENU state, new managers, a new
 * player, and the two control settings read from PlayerPrefs. The setters change a static, and the
 * two settings setters also save it, so the next Awake restores it.
 */
using UnityEngine;

// the menu scene's start: the managers, the player and the settings
public class GameR : MonoBehaviour {
	public static GameState gameState = GameState.MENU;
	public static GameRManager gameManager;
	public static ModeRManager modeManager;
	public static MapRManager mapManager;
	public static WeaponRManager weaponManager;
	public static GameSoundResR gameSoundRes;
	public static float sensitivityValue;
	public static float smoothSpeed;
	public static AsyncOperation async;

	void Awake () {
		gameState = GameState.MENU;
		gameManager = new GameRManager ();
		modeManager = new ModeRManager ();
		mapManager = new MapRManager ();
		weaponManager = new WeaponRManager ();
		PlayerRManager.player = new PlayerRManager ();
		// A missing pref gives 1 for either setting.
		sensitivityValue = PlayerPrefs.GetFloat ("sensitivityValue", 1);
		smoothSpeed = PlayerPrefs.GetFloat ("smoothSpeed", 1);
	}

	public static void SetGameState (GameState state) {
		gameState = state;
	}

	public static void SetSensitivityValue (float value) {
		sensitivityValue = value;
		PlayerPrefs.SetFloat ("sensitivityValue", value);
	}

	public static void SetSmoothSpeed (float value) {
		smoothSpeed = value;
		PlayerPrefs.SetFloat ("smoothSpeed", value);
	}
}
