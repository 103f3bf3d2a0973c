/*
 * Keeps the object facing the camera each frame while spinning it about its own forward axis at
 * _RotSpeed degrees per second. _Rot holds the accumulated angle, and Start uses it once as a yaw
 * offset.
 */
using UnityEngine;

public class BBFull : MonoBehaviour {
	public Camera _Camera;
	public float _Rot;
	public float _RotSpeed;
	private bool animPlayed = false;
	// Use this for initialization
	void Start () {
		// When no camera is assigned, scans every camera in the scene; if several are named
		// MainCamera, the last one in the array wins.
		if (null == _Camera) { // find maincamera
			Camera[] cams = FindObjectsOfType (typeof(Camera)) as Camera[];
			for (int i=0; i < cams.Length; ++i) {
				if (cams [i].name.Equals ("MainCamera")) {
					_Camera = cams [i];
				}
			}
		}
		if (_Camera != null) { // adjust start rot
			Quaternion qs = Quaternion.Euler (0, _Rot, 0);
			transform.LookAt (_Camera.transform.position);
			transform.rotation = transform.rotation * qs;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (null != _Camera) {
			float dt = Time.deltaTime;
			_Rot += dt * _RotSpeed;

			Quaternion q = Quaternion.Euler (0, 0, _Rot);
			// LookAt replaces the whole rotation each frame, so the roll has to be multiplied in
			// after it.
			transform.LookAt (_Camera.transform.position);
			transform.rotation = transform.rotation * q;
		}
	}
}
