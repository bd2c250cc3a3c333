/*
 * Picks the Play Games client: a DummyClient inside the editor and an AndroidClient in any player
 * build. PluginVersion holds the plugin's version constants.
 */
using UnityEngine;
using GooglePlayGames.BasicApi;
using GooglePlayGames.Android;

namespace GooglePlayGames
{
    using OurUtils;

    internal class PlayGamesClientFactory
    {
        internal static IPlayGamesClient GetPlatformPlayGamesClient()
        {
            if (Application.isEditor)
            {
                return new DummyClient();
            }
            else
            {
                return new AndroidClient();
            }
        }
    }

    public class PluginVersion
    {
        public const int VersionInt = 2306;

        public const string VersionString = "0.9.02";

        public const long MinGmsCoreVersionCode = 4452000L;
    }
}
