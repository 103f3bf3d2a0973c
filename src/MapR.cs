/*
 * A map's id, price and owned flag, saved under MapActive plus id; free maps default to owned.
 */
using UnityEngine;

public class MapR {
	public int id;
	public int price;
	public bool active;

	public MapR (int id, int price) {
		this.id = id;
		this.price = price;
		active = PlayerPrefs.GetInt ("MapActive" + id, price == 0 ? 1 : 0) == 1;
	}

	public void setActive (bool b) {
		active = b;
		PlayerPrefs.SetInt ("MapActive" + id, b ? 1 : 0);
	}
}
