// Stand-in for the Parse SDK's ParseUser (sign-in service; not rebuilt). Parse keeps its accounts on its
// server; here they are kept in a JSON file named by PARSE_ACCOUNTS_FILE, so a restart still finds them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Parse
{
    public class ParseUser
    {
        static readonly string file = Environment.GetEnvironmentVariable("PARSE_ACCOUNTS_FILE") ?? Path.Combine(Path.GetTempPath(), "game-parse-accounts.json");
        /// <summary>
        /// Accounts are read from the file only once, when the class is first used, so accounts
        /// written later by another process stay unseen; Parse looks each login up on its server.
        /// </summary>
        static readonly Dictionary<string, (string password, string email, string objectId)> accounts = File.Exists(file)
            ? JsonConvert.DeserializeObject<Dictionary<string, (string, string, string)>>(File.ReadAllText(file))
            : new Dictionary<string, (string, string, string)>();

        internal string sessionToken;

        public string Username { get; set; }
        public string Password { get; set; }
        public string Email { get; set; }
        public string ObjectId { get; private set; }

        public static ParseUser CurrentUser { get; private set; }

        public Task SignUpAsync()
        {
            lock (accounts)
            {
                if (string.IsNullOrEmpty(Username)) return Task.FromException(new ParseException(200, "username missing"));
                if (accounts.ContainsKey(Username)) return Task.FromException(new ParseException(202, "username taken"));
                ObjectId = Guid.NewGuid().ToString("N").Substring(0, 10);
                accounts[Username] = (Password, Email, ObjectId);
                File.WriteAllText(file, JsonConvert.SerializeObject(accounts));
                LogIn(this);
            }
            return Task.CompletedTask;
        }

        public static Task<ParseUser> LogInAsync(string username, string password)
        {
            lock (accounts)
            {
                if (username == null || !accounts.TryGetValue(username, out var a) || a.password != password)
                    return Task.FromException<ParseUser>(new ParseException(101, "invalid login parameters"));
                return Task.FromResult(LogIn(new ParseUser { Username = username, Email = a.email, ObjectId = a.objectId }));
            }
        }

        public static void LogOut() => CurrentUser = null;

        static ParseUser LogIn(ParseUser user)
        {
            user.sessionToken = "r:" + Guid.NewGuid().ToString("N");
            return CurrentUser = user;
        }
    }
}
