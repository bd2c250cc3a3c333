// Stand-in for the Play Games plugin (the sign-in service is not rebuilt): the client interface and the editor's client.
using System;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.OurUtils;

namespace GooglePlayGames.BasicApi
{
	public interface IPlayGamesClient
	{
		void Authenticate(Action<bool> callback);
		void ReportProgress(string achievementId, double progress, Action<bool> callback);
		void LoadAchievements(Action<IAchievement[]> callback);
	}

	/// <summary>
	/// The editor's client: there is no sign-in, so reports fail and loads are empty.
	/// </summary>
	public class DummyClient : IPlayGamesClient
	{
		public void Authenticate(Action<bool> callback)
		{
			Logger.Log("no sign-in in the editor");
			callback(false);
		}

		public void ReportProgress(string achievementId, double progress, Action<bool> callback)
		{
			Logger.Log("no report of " + achievementId + " in the editor");
			callback(false);
		}

		public void LoadAchievements(Action<IAchievement[]> callback)
		{
			callback(new IAchievement[0]);
		}
	}
}
