/*
 * On the LoadAchievements event, asks GlobalScores.current to load the platform's achievements,
 * then hands each loaded one to the local Achivement whose Google or Apple id matches it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class AchievementsManager : MonoBehaviour {

	public Achivement[] achievements;
	// Use this for initialization
	void Awake () {
		EventDispatcher.RegisterEvent("LoadAchievements", this.gameObject, LoadAchievements);
	}
	void LoadAchievements(object data){
		Debug.Log("Load Achievements Invoke");
		GlobalScores.current.LoadAchivements (OnAchievementsLoaded);
	}

	void OnAchievementsLoaded(IAchievement[] achievements){
		foreach(var ach in achievements){
			Debug.Log ("AchivementSycnc: " + ach.id);
			// Loaded ids with no matching local entry are skipped.
			var a = this.achievements.FirstOrDefault(e=>e.googleId == ach.id || e.appleId == ach.id);
            if(a != null)
			    a.SetAchivement(ach, GlobalScores.current.platform);
		}

	}

	// Update is called once per frame
	void Update () {
	
	}
}
