/*
 * Rotates 2D gravity each frame by the device's sideways tilt, shaped by the curve and scaled by
 * angleMax in degrees.
 */
using UnityEngine;

public class AccelInput : MonoBehaviour {
	public float angleMax;
	public AnimationCurve factor;
	// Use this for initialization
	void Start () {
		// Kept once so each frame rotates the starting gravity instead of compounding last frame's
		// rotation.
		gravityReserve = -Physics2D.gravity.magnitude * Vector3.up;
	}
	Vector2 gravityReserve;
	// Update is called once per frame
	void Update () {
		var acceleration = Input.acceleration.x;
		var tilt = factor.Evaluate(Mathf.Abs(acceleration))*Mathf.Sign(acceleration);
		if(Mathf.Abs(acceleration) < 0.1f){
			tilt = 0;
		}
		Physics2D.gravity = Quaternion.Euler(Vector3.forward*tilt*angleMax) * gravityReserve;
	}
}
