// Stand-in for Unity's WWW and WWWForm: real HTTP GET/POST and file:// reads. Requests for the game's own
// "*.example" hosts go to the address in the GAME_SERVER setting (the GameServer stand-in); without it, and for
// every other host (this machine has no internet), they fail as on an offline phone.
// The request completes when it is made, so the frame after `yield return www` sees the result.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string name, string value) => fields.Add(new KeyValuePair<string, string>(name, value ?? ""));
        public void AddField(string name, int value) => AddField(name, value.ToString());
        public Dictionary<string, string> headers => new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } };
        public byte[] data => new FormUrlEncodedContent(fields).ReadAsByteArrayAsync().Result;
    }

    public class WWW : IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        byte[] body = new byte[0];
        Texture2D tex;
        public string url { get; }
        public string error { get; private set; }
        public bool isDone => true;
        public float progress => 1f;
        public Dictionary<string, string> responseHeaders { get; } = new Dictionary<string, string>();

        public WWW(string url) : this(url, (HttpContent)null) { }
        public WWW(string url, WWWForm form) : this(url, new FormUrlEncodedContent(form.fields)) { }
        public WWW(string url, byte[] postData) : this(url, new ByteArrayContent(postData ?? new byte[0])) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers) : this(url, postData) { }

        WWW(string url, HttpContent post)
        {
            this.url = url;
            try
            {
                if (url.StartsWith("file://"))
                {
                    body = File.ReadAllBytes(new Uri(url).LocalPath);
                    return;
                }
                var target = Route(url);
                if (target == null) { error = "Cannot resolve destination host"; return; }
                var response = post == null ? client.GetAsync(target).Result : client.PostAsync(target, post).Result;
                body = response.Content.ReadAsByteArrayAsync().Result;
                foreach (var h in response.Headers.Concat(response.Content.Headers)) responseHeaders[h.Key.ToUpperInvariant()] = string.Join(",", h.Value);
                if (!response.IsSuccessStatusCode) error = $"{(int)response.StatusCode} {response.ReasonPhrase}";
            }
            catch (Exception e)
            {
                error = (e.InnerException ?? e).Message;
            }
        }

        /// <summary>The game-server address for a URL on one of the game's hosts, or null where it cannot be reached.</summary>
        static string Route(string url)
        {
            var server = Environment.GetEnvironmentVariable("GAME_SERVER");
            if (string.IsNullOrEmpty(server) || !Uri.TryCreate(url, UriKind.Absolute, out var uri)) return null;
            var local = new Uri(server);
            if (uri.Host.EndsWith(".example") || uri.Host == local.Host) return server.TrimEnd('/') + uri.PathAndQuery;
            return null;
        }

        public string text => System.Text.Encoding.UTF8.GetString(body);
        public string data => text;
        public byte[] bytes => body;
        public static string EscapeURL(string s) => Uri.EscapeDataString(s ?? "");
        public Texture2D texture
        {
            get
            {
                if (tex != null) return tex;
                tex = new Texture2D(8, 8);
                if (error == null && !tex.LoadImage(body)) tex = new Texture2D(8, 8);
                return tex;
            }
        }
        public void LoadImageIntoTexture(Texture2D t) => t.LoadImage(body);
        public void Dispose() { }
    }
}
