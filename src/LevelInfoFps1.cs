using UnityEngine;

// the hostage level's info, shown before it loads
public class LevelInfoFps1 : MonoBehaviour {
	public static LevelInfoFps1 levelInfoFps1;
	public GameObject levelInfo;
	public UILabel levelLabel;

	void Awake () {
		levelInfoFps1 = this;
	}

	public void ShowLevelInfo (bool b) {
		levelLabel.text = "LEVEL " + HostageRescueModeManager.curSelectLevel;
		levelInfo.SetActive (b);
	}

	// its start button
	public void StartGame () {
		ShowLevelInfo (false);
		StoreFps1.storeScript.StartCoroutine ("loadScene");
		StoreFps1.storeScript.ShowProgressUI ();
	}
}
