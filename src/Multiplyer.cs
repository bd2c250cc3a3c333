/*
 * Tracks the combo multiplier. Group sizes fill val toward levels[current] and any excess carries
 * over; a single-ball score drops one step and clears val. Both paths set ComboMaker.mult and fire
 * MultUp.
 */
using UnityEngine;

public class Multiplyer : MonoBehaviour {

	public int[] levels;
	public int[] colorsCounts;
	public int current;
	public int val;
	public float progress{get{return (float)val/levels[current];}}
	void Start () {
		EventDispatcher.RegisterEvent("ScoreUp", this.gameObject, OnScoreUp);

	}
	
	void OnScoreUp (object obj) {
		int cnt = (int)obj;
		if(cnt > 1){
			val += cnt;
			// e.g. with levels {10,20}, val 8 plus 5 makes 13, so 3 carries over and the
			// multiplier becomes 2.
			if(val >= levels[current] && current < levels.Length){
				val -= levels[current];
				current += 1;
				if(current >= levels.Length){
					current = levels.Length - 1;
				}
				ComboMaker.mult = current + 1;
				EventDispatcher.InvokeEvent("MultUp", current+1);
			}
		}else{
			current = Mathf.Clamp(current-1, 0, current);
			val = 0;
			ComboMaker.mult = current + 1;
			EventDispatcher.InvokeEvent("MultUp", current+1);
		}
	}
	
	void Update () {
	}
}
