using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;

public class GlobalScores : MonoBehaviour {

	public static GlobalScores current;
	/// <summary>
	/// While this is set, achievements skip their remote reports.
	/// </summary>
	public bool debug;
	public ISocialPlatform platform;

	void Awake () {
		current = this;
	}

	void Start () {
		var playGames = PlayGamesPlatform.Activate();
		// The platform is only set once the player is signed in. AchievementsManager then loads the achievements.
		playGames.Authenticate((bool success) => {
			Debug.Log(success? "Sign in Success": "Sign in Failed");
			if(success){
				platform = playGames;
				EventDispatcher.InvokeEvent("LoadAchievements", this);
			}
		});
	}

	public void LoadAchivements(Action<IAchievement[]> callback){
		platform.LoadAchievements(callback);
	}
}
