// Stand-in for the Facebook Unity SDK's FB, FBResult and delegates (sign-in service; not rebuilt): signs in a local stand-in account.
using System;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

namespace Facebook
{
    public delegate void InitDelegate();
    public delegate void FacebookDelegate(FBResult result);

    public enum HttpMethod { GET, POST, DELETE }

    public class FBResult
    {
        public FBResult(string text, string error = null) { Text = text; Error = error; }

        public string Text { get; }
        public string Error { get; }
    }

    public static class FB
    {
        public static string standInUserName { get; set; } = string.IsNullOrEmpty(Environment.UserName) ? "player" : Environment.UserName;

        public static bool IsLoggedIn { get; private set; }
        public static string UserId { get; private set; } = "";
        public static string AccessToken { get; private set; } = "";

        public static void Init(InitDelegate onInitComplete) => onInitComplete?.Invoke();

        public static void Login(string scope, FacebookDelegate callback)
        {
            // A stable numeric Facebook id per stand-in user name, a fresh token per sign-in.
            UserId = (BitConverter.ToUInt64(SHA256.HashData(Encoding.UTF8.GetBytes(standInUserName))) % 1000000000000000UL).ToString();
            AccessToken = "EAA" + Guid.NewGuid().ToString("N");
            IsLoggedIn = true;
            Later(callback, new FBResult(JsonConvert.SerializeObject(new { is_logged_in = true, user_id = UserId, access_token = AccessToken })));
        }

        public static void Logout()
        {
            IsLoggedIn = false;
            UserId = AccessToken = "";
        }

        public static void API(string query, HttpMethod method, FacebookDelegate callback)
        {
            FBResult result = !IsLoggedIn ? new FBResult(null, "not logged in")
                : method == HttpMethod.GET && query.Split('?')[0] == "/me" ? new FBResult(JsonConvert.SerializeObject(new { id = UserId, name = standInUserName }))
                : new FBResult(null, "unsupported request " + method + " " + query + " (Facebook stand-in)");
            Later(callback, result);
        }

        // The SDK answers later, as the real one does: on the main thread, in a later frame.
        static void Later(FacebookDelegate callback, FBResult result)
        {
            UnityEngine.PlayerLoop.main.Post(_ => callback?.Invoke(result), null);
        }
    }
}
