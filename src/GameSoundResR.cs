/*
 * Holds an audio source and four clips and plays one clip per call. Awake publishes the instance
 * to three statics, so they hold whichever instance woke last.
 */
using UnityEngine;

public class GameSoundResR : MonoBehaviour {
	public static GameSoundResR gameSoundRes;
	public AudioSource audioSource;
	public AudioClip buyBullet;
	public AudioClip equip;
	public AudioClip buttonClick;
	public AudioClip goodOne;

	void Awake () {
		gameSoundRes = this;
		GameR.gameSoundRes = this;
		GamePlayR.gameSoundResPlay = this;
	}

	public void PlayBuyBullet () {
		audioSource.PlayOneShot (buyBullet);
	}

	public void PlayEquip () {
		audioSource.PlayOneShot (equip);
	}

	public void ButtonClick () {
		audioSource.PlayOneShot (buttonClick);
	}

	public void PlayGoodOne () {
		audioSource.PlayOneShot (goodOne);
	}
}
