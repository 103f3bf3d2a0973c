using UnityEngine;

// mission01 to mission05: the first two open, the others to buy
public class MapRManager {
	public int curMapIndex = PlayerPrefs.GetInt ("curMapIndex", 1);
	private MapR[] maps = { new MapR (1, 0), new MapR (2, 0), new MapR (3, 800), new MapR (4, 1500), new MapR (5, 2500) };

	public void SetCurMapIndex (int i) {
		curMapIndex = i;
		PlayerPrefs.SetInt ("curMapIndex", i);
	}

	public MapR GetMapByIndex (int i) {
		return maps [i];
	}
}
