/*
 * Adds each scored ball count divided by target to the achievement, e.g. 5 balls toward a target
 * of 100 add 0.05.
 */
using UnityEngine;

public class BubleCounting : MonoBehaviour {

	// Use this for initialization
	void Start () {
		EventDispatcher.RegisterEvent("ScoreUp", this.gameObject, OnBallCrash);
	}

	void OnBallCrash(object obj){
		int ballCount = (int)obj;
		var delta = (float)ballCount/target;
		achievement.ProgressUp(delta);
	}
	public Achivement achievement;
	public int target;

}
