// Stand-in for the Parse SDK's ParseSession (sign-in service; not rebuilt): the current user's session.
using System.Threading.Tasks;

namespace Parse
{
    public class ParseSession
    {
        public string SessionToken { get; private set; }

        public static Task<ParseSession> GetCurrentSessionAsync()
        {
            ParseUser user = ParseUser.CurrentUser;
            return Task.FromResult(user == null ? null : new ParseSession { SessionToken = user.sessionToken });
        }
    }
}
