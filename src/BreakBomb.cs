/*
 * Removes a bomb either through Breaked, which plays a success sound, or once a lost game is seen,
 * spawning an explosion first.
 */
using UnityEngine;

public class BreakBomb : MonoBehaviour {
	public bool bBreaked=false;
	public Transform explosionEffect;
	private bool bDestroy=false;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(GameR.gameManager.bGameOver && !GameR.gameManager.bWin && !bDestroy)
		{
			Instantiate(explosionEffect,transform.position,Quaternion.identity);
			// The flag keeps the explosion from spawning twice.
			bDestroy=true;
			DestroyObject(gameObject);
		}
	}

	public void Breaked()
	{
		bBreaked=true;
		GamePlayR.gameSoundResPlay.PlayGoodOne();
		DestroyObject(gameObject);
	}

}
