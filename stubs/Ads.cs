// Stand-ins for the ad networks (UnityAds, Ads) and the Android side (U3dCallAndroid): each logs what
// it is asked and grants nothing. No rewarded video is ever available, so it gives no coins.
using UnityEngine;

public class UnityAds {
	public static UnityAds unityads = new UnityAds ();
	public void ShowRewardAds () { Debug.Log ("UnityAds.ShowRewardAds(): no video available"); }
}

public class Ads {
	public static Ads ads = new Ads ();
	public static bool HasPlayedGame;
	public static bool LoadingAdsShowed;
	public void showAllAds () { Debug.Log ("Ads.showAllAds()"); }
}

public class U3dCallAndroid {
	public static void rateGame () { Debug.Log ("U3dCallAndroid.rateGame()"); }
	public static void OpenDownload (string package) { Debug.Log ("U3dCallAndroid.OpenDownload(" + package + ")"); }
	public static void ShowAchievementsRequested (int level) { Debug.Log ("U3dCallAndroid.ShowAchievementsRequested(" + level + ")"); }
	public static void ShowLeaderboardsRequested (int score, int board) { Debug.Log ("U3dCallAndroid.ShowLeaderboardsRequested(" + score + ", " + board + ")"); }
}
