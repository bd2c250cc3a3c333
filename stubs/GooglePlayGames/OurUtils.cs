// Stand-in for the Play Games plugin: the log that its clients share.
namespace GooglePlayGames.OurUtils
{
	public class Logger
	{
		public static void Log(string message)
		{
			UnityEngine.Debug.Log("[Play Games] " + message);
		}
	}
}
