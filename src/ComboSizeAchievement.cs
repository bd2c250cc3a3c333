/*
 * Completes the achievement whenever ScoreUp reports a group of at least target balls; later hits
 * only push progress past 1.
 */
using UnityEngine;

public class ComboSizeAchievement : MonoBehaviour {

	// Use this for initialization
	void Start () {
		EventDispatcher.RegisterEvent("ScoreUp", this.gameObject, OnCombo);
	}

	void OnCombo(object obj){
		int comboSize = (int)obj;
		if(comboSize >= target){
			Debug.Log(name + " revield");
			achievement.ProgressUp(1.0f);
		}
	}
	public Achivement achievement;
	public int target;

}
