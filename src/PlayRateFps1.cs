/*
 * Shows a rate-the-game panel and handles its two buttons. ShowPlayRate saves the current game
 * state before switching to RATE. Close restores that saved state and hides the panel, and Rate
 * calls U3dCallAndroid.rateGame.
 */
using UnityEngine;

public class PlayRateFps1 : MonoBehaviour {

    public static PlayRateFps1 playRateScript;
    public GameObject playRateFps1;

    /// <summary>
    /// Only meaningful after ShowPlayRate has run.
    /// </summary>
    private GameState preState;

	// Use this for initialization
	void Start () {
        playRateScript = this;
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void ShowPlayRate()
    {
        preState = GameR.gameState;
        GameR.gameState = GameState.RATE;
        playRateFps1.SetActive(true);
    }

    public void PlayRateBtnResponse()
    {
        switch (BtnClick.btnname)
        {
            case "Close":
                GameR.SetGameState(preState);
                playRateFps1.SetActive(false);
                break;

            case "Rate":
                U3dCallAndroid.rateGame();
                break;
        }
    }
}
