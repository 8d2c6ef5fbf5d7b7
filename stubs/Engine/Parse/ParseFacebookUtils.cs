// Stand-in for the Parse SDK's ParseFacebookUtils (sign-in service; not rebuilt): one in-memory Parse account per Facebook id.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Parse
{
    public static class ParseFacebookUtils
    {
        static readonly Dictionary<string, (string username, string password)> linked = new Dictionary<string, (string, string)>();

        /// <summary>
        /// Expiration is ignored and the token is only checked as non-empty; Parse sends both to
        /// its server to be checked.
        /// </summary>
        public static Task<ParseUser> LogInAsync(string userId, string accessToken, DateTime expiration)
        {
            if (string.IsNullOrEmpty(userId) || string.IsNullOrEmpty(accessToken))
                return Task.FromException<ParseUser>(new ParseException(101, "invalid facebook session"));
            (string username, string password) account;
            lock (linked)
            {
                if (!linked.TryGetValue(userId, out account))
                {
                    account = linked[userId] = (Guid.NewGuid().ToString("N").Substring(0, 25), Guid.NewGuid().ToString("N"));
                    new ParseUser { Username = account.username, Password = account.password }.SignUpAsync();
                }
            }
            return ParseUser.LogInAsync(account.username, account.password);
        }
    }
}
