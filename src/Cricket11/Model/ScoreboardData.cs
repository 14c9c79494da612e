/*
 * Carries a match name or a device token to and from the scoreboard service; match-list responses
 * fill MatchName, and MyFirebaseIIDService sends Token.
 */
namespace Cricket11.Model
{
    class ScoreboardData
    {
        private string matchname;

        public string MatchName
        {
            get { return matchname; }
            set { matchname = value; }
        }

        private string token;

        public string Token
        {
            get { return token; }
            set { token = value; }
        }


    }
}
