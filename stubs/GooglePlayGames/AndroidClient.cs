// Stand-in for the Play Games service on the device (not rebuilt): sign-in succeeds, and each reported achievement's
// progress is kept in memory and loaded back.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;
using GooglePlayGames.OurUtils;

namespace GooglePlayGames.Android
{
	public class AndroidClient : IPlayGamesClient
	{
		Dictionary<string, double> reported = new Dictionary<string, double>();

		public void Authenticate(Action<bool> callback)
		{
			Logger.Log("signed in");
			callback(true);
		}

		public void ReportProgress(string achievementId, double progress, Action<bool> callback)
		{
			Logger.Log("reported " + achievementId + ": " + progress);
			reported[achievementId] = progress;
			callback(true);
		}

		public void LoadAchievements(Action<IAchievement[]> callback)
		{
			callback(reported.Select(e => (IAchievement)new Achievement { id = e.Key, percentCompleted = e.Value }).ToArray());
		}

		class Achievement : IAchievement
		{
			public string id { get; set; }
			public bool hidden { get; set; }
			public double percentCompleted { get; set; }
		}
	}
}
