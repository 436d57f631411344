// Stand-in for Prime31's Google Play plug-ins (Play Games sign-in and billing), which can't be had
// here: a local stand-in player signs in, and billing only keeps its key. Nothing is bought.
namespace Prime31
{
    public class GPGPlayerInfo
    {
        public string playerId;
    }

    public static class PlayGameServices
    {
        private static GPGPlayerInfo s_player;
        public static bool _leaderboardsShown;
        public static bool _achievementsShown;

        public static void attemptSilentAuthentication()
        {
            s_player = new GPGPlayerInfo { playerId = "local-player" };
        }

        public static bool isSignedIn()
        {
            return s_player != null;
        }

        public static GPGPlayerInfo getLocalPlayerInfo()
        {
            return s_player;
        }

        public static void showLeaderboards()
        {
            _leaderboardsShown = true;
        }

        public static void showAchievements()
        {
            _achievementsShown = true;
        }
    }

    public static class GoogleIAB
    {
        public static string _publicKey;

        public static void init(string publicKey)
        {
            _publicKey = publicKey;
        }
    }
}
