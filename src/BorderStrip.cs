/*
 * Sinks the shared border strip at dStep per second and fires GameOver on each frame it stays
 * below minY.
 */
using UnityEngine;

public class BorderStrip : MonoBehaviour {
	public static BorderStrip current;
	public float dStep = 0.1f;
	public float uStep = 0.15f;
	public float minY = -2.0f;
	public float maxY = 4.5f;
	void Start () {
		current = this;
		EventDispatcher.RegisterEvent("ScoreUp", this.gameObject, OnScoreUp);
	}
	
	void Update () {
		transform.Translate(Vector3.up * - dStep * Time.deltaTime);
		if(transform.position.y < minY){
			// GameOver!
			EventDispatcher.InvokeEvent("GameOver", null);
		}
	}
	void OnScoreUp(object obj){
		// A group of n balls lifts it by n times uStep, e.g. 3 gives 0.45. A single ball drops it
		// by dStep instead, and the result is then clamped to minY..maxY.
		if((int)obj > 1){
			transform.Translate(Vector3.up * ((int)obj) * uStep);
		}
		else{
			transform.Translate(Vector3.up * - dStep);
		}
		var pos = transform.position;
		pos.y = Mathf.Clamp(pos.y, minY, maxY);
		transform.position = pos;
	}
}
