// Stand-in for the Unity engine (not rebuilt): the social platform that achievements are reported to and loaded from.
using System;

namespace UnityEngine.SocialPlatforms
{
	public interface IAchievement
	{
		string id { get; }
		bool hidden { get; }
		double percentCompleted { get; }
	}

	public interface ISocialPlatform
	{
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void LoadAchievements(Action<IAchievement[]> callback);
	}
}
