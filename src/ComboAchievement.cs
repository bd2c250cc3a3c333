/*
 * Completes the achievement only when MultUp reports exactly target; higher or lower values do
 * nothing.
 */
using UnityEngine;

public class ComboAchievement : MonoBehaviour {
	// Use this for initialization
	void Start () {
		EventDispatcher.RegisterEvent("MultUp", this.gameObject, OnCombo);
	}
	void OnCombo(object obj){
		var val = (int)obj;
		if(val == target){
			achievement.ProgressUp(1.0f);
		}
	}
	public Achivement achievement;
	public int target;

}
