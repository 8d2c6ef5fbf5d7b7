// Stand-in for UnityEngine.WWW (the Unity engine can't be had here): real HTTP through HttpClient.
using System;
using System.Collections;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        static readonly HttpClient http = new HttpClient();
        /// <summary>
        /// pending counts requests still running, and finished is released once for each request
        /// that ends. Unity's WWW has neither member.
        /// </summary>
        internal static int pending;
        internal static readonly SemaphoreSlim finished = new SemaphoreSlim(0);
        readonly CancellationTokenSource cancel = new CancellationTokenSource();
        volatile bool done;
        byte[] data;
        string err;

        public bool isDone { get { return done; } }
        public string error { get { return done ? err : null; } }
        public byte[] bytes { get { return done ? data ?? new byte[0] : new byte[0]; } }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }

        public WWW(string url) : this(url, null, null) { }

        // A body makes it a POST, sent with each header's value as a string.
        public WWW(string url, byte[] postData, Hashtable headers)
        {
            var req = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
            if (postData != null)
            {
                req.Content = new ByteArrayContent(postData);
                req.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
            }
            if (headers != null)
                foreach (DictionaryEntry h in headers)
                {
                    string k = h.Key.ToString(), v = h.Value?.ToString();
                    if (!req.Headers.TryAddWithoutValidation(k, v) && req.Content != null)
                    {
                        req.Content.Headers.Remove(k);
                        req.Content.Headers.TryAddWithoutValidation(k, v);
                    }
                }
            Interlocked.Increment(ref pending);
            Task.Run(async () =>
            {
                try
                {
                    using (HttpResponseMessage res = await http.SendAsync(req, cancel.Token))
                    {
                        data = await res.Content.ReadAsByteArrayAsync();
                        if (!res.IsSuccessStatusCode) err = (int)res.StatusCode + " " + res.ReasonPhrase;
                    }
                }
                catch (Exception e) { err = e.Message; }
                done = true;
                Interlocked.Decrement(ref pending);
                finished.Release();
            });
        }

        public void Dispose() { cancel.Cancel(); }

        public static string EscapeURL(string s) { return Uri.EscapeDataString(s).Replace("%20", "+"); }
    }
}
