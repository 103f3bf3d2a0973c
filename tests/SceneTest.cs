using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// each test: a new player's saved data, then the example's scenes and clicks, with what they log
public class SceneTest {
	protected StringWriter log = new StringWriter ();

	/// <summary>
	/// Tests share PlayerPrefs and static fields, which is why parallel runs are turned off.
	/// </summary>
	public SceneTest () {
		PlayerPrefs.DeleteAll ();
		// Tests look for stub calls and sound names in this log.
		Console.SetOut (log);
	}

	protected void Menu (params string[] commands) {
		Example.Menu ();
		Run (commands);
	}

	protected void Run (params string[] commands) {
		foreach (string command in commands) Example.Run (command);
	}

	protected static bool Shown (string path) {
		return GameObject.Find (path) != null;
	}

	protected static string Label (string path) {
		// A missing path throws NullReferenceException, not a null label.
		return GameObject.Find (path).GetComponent<UILabel> ().text;
	}

	protected static int Coins () {
		return PlayerRManager.player.coins;
	}
}
