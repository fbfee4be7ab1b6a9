// Stand-in for Google Play Games' PlayGamesClientConfiguration and its Builder: the game asks for the
// default configuration, which holds nothing the local player needs.
namespace GooglePlayGames.BasicApi
{
    public struct PlayGamesClientConfiguration
    {
        public class Builder
        {
            public Builder()
            {
            }

            public PlayGamesClientConfiguration Build()
            {
                return new PlayGamesClientConfiguration();
            }
        }
    }
}
