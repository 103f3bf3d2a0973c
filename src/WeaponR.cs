/*
 * A weapon's id, name, price, clips and owned flag. The constructor reads them from PlayerPrefs
 * without saving: free weapons default to owned, and clips default to five. Later setter calls
 * save.
 */
using UnityEngine;

public class WeaponR {
	public int id;
	public string name;
	public int price;
	public int clips;
	public bool active;

	public WeaponR (int id, string name, int price) {
		this.id = id;
		this.name = name;
		this.price = price;
		setActive (PlayerPrefs.GetInt ("WeaponActive" + id, price == 0 ? 1 : 0) == 1, true);
		setClips (PlayerPrefs.GetInt ("WeaponClips" + id, 5), true);
	}

	public int getClipPrice () {
		// A price of 900 gives 10 + 9 = 19 per clip, since the integer division drops the
		// remainder.
		return 10 + price / 100;
	}

	public void setActive (bool b, bool bInit) {
		active = b;
		if (!bInit) {
			PlayerPrefs.SetInt ("WeaponActive" + id, b ? 1 : 0);
		}
	}

	public void setClips (int n, bool bInit) {
		clips = n;
		if (!bInit) {
			PlayerPrefs.SetInt ("WeaponClips" + id, n);
		}
	}
}
