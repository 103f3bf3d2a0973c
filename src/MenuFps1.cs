/*
 * Publishes itself in Awake; ShowMenu sets the MENU state and shows the menu panel.
 */
using UnityEngine;

public class MenuFps1 : MonoBehaviour {
	public static MenuFps1 menuScript;
	public GameObject menuFps1;

	void Awake () {
		menuScript = this;
	}

	public void ShowMenu () {
		GameR.SetGameState (GameState.MENU);
		menuFps1.SetActive (true);
	}
}
