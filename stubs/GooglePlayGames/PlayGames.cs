// Stand-in for Google Play Games (GooglePlayGames, GooglePlayGames.BasicApi): activating it leaves
// UnityEngine.Social (the stand-in in UnityEngine/Social.cs) to sign in and keep scores.
namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration(); }
        }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static void InitializeInstance(BasicApi.PlayGamesClientConfiguration configuration) { }
        public static PlayGamesPlatform Activate() { return new PlayGamesPlatform(); }
    }
}
