using UnityEngine;

// down until freed, then up, then stand, or walk while it follows; the gameplay frees it and makes it follow
public class Hostage : MonoBehaviour {
	public bool bFree = false;
	public bool bFollow = false;
	private bool bStand = false;
	private HLocomotion locomotion;

	void Start () {
		locomotion = new HLocomotion (GetComponent<Animator> (), this);
	}

	void Update () {
		if (!bFree) {
			locomotion.DoDown ();
		} else if (!bStand) {
			locomotion.DoUp ();
		} else if (bFollow) {
			locomotion.DoWalk ();
		} else {
			locomotion.DoStand ();
		}
	}

	public void StandComplete () {
		bStand = true;
	}
}
