// Stand-in for the Play Games plugin: the social platform, which hands each call to its client.
using System;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		IPlayGamesClient client = PlayGamesClientFactory.GetPlatformPlayGamesClient();

		public static PlayGamesPlatform Activate()
		{
			return new PlayGamesPlatform();
		}

		public void Authenticate(Action<bool> callback)
		{
			client.Authenticate(callback);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			client.ReportProgress(achievementID, progress, callback);
		}

		public void LoadAchievements(Action<IAchievement[]> callback)
		{
			client.LoadAchievements(callback);
		}
	}
}
