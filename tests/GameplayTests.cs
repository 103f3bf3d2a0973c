/*
 * Starts a bomb map from the menu and checks the scene frame by frame: the billboard's spin and
 * facing, the bomb exploding once or vanishing when defused, and the hostage's animation going
 * from down to up to stand or walk.
 */
using System;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class GameplayTests : SceneTest {
	void Play (params string[] commands) {
		// Opens the map screen, presses play on the saved map, and lets one frame pass so the map
		// is in place.
		Menu ("LevelBtn", "PlayBtn", "frame 1");
		Run (commands);
	}

	/// <summary>
	/// Counts active objects with that name, because GameObject.Find stops at the first match.
	/// </summary>
	static int Count (string name) {
		int count = 0;
		foreach (Transform t in Object.FindObjectsOfType (typeof(Transform)))
			if (t.name == name) count++;
		return count;
	}

	static bool Playing (string state) {
		return GameObject.Find ("Hostage").GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName ("Base Layer." + state);
	}

	[Fact]
	public void TheBillboardFacesTheCameraAndSpins () {
		Play ("frame 3");
		BBFull billboard = GameObject.Find ("Billboard").GetComponent<BBFull> ();
		// Three frames of 0.1 s each give an angle of 3 × 0.1 × _RotSpeed.
		Assert.Equal (3 * Time.deltaTime * billboard._RotSpeed, billboard._Rot, 3);
		Vector3 facing = billboard.transform.rotation * Vector3.forward;
		Vector3 up = billboard.transform.rotation * Vector3.up;
		float turned = billboard._Rot * MathF.PI / 180;
		// Forward points along -z, and up is the world's up turned _Rot degrees about that axis,
		// so up's x and y are the sine and cosine of the angle.
		Assert.Equal (-1f, facing.z, 4);
		Assert.Equal (MathF.Sin (turned), up.x, 4);
		Assert.Equal (MathF.Cos (turned), up.y, 4);
	}

	[Fact]
	public void ALostRoundExplodesTheBombOnceAndADefusedOneIsGone () {
		Play ("lost", "frame 2");
		Assert.False (Shown ("Bomb"));
		Assert.Equal (1, Count ("Explosion(Clone)"));
		Assert.Equal ("(3.00, 0.00, 5.00)", GameObject.Find ("Explosion(Clone)").transform.position.ToString ());
		Play ("defuse", "lost", "frame 1");
		Assert.Contains ("sound GoodOne", log.ToString ());
		Assert.False (Shown ("Bomb"));
		Assert.Equal (0, Count ("Explosion(Clone)"));
	}

	[Fact]
	public void AFreedHostageGetsUpThenStandsOrWalks () {
		Play ("frame 1");
		Assert.True (Playing ("down"));
		Run ("free", "frame 2");
		Assert.True (Playing ("up"));
		Run ("frame 12");
		Assert.True (Playing ("stand"));
		Run ("follow", "frame 2");
		Assert.True (Playing ("walk"));
	}
}
