// Stand-in for the obsolete UnityEngine.WWW: only the members the scripts call, written for this project.
using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using UnityEngine.Networking;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        readonly string url;
        readonly CancellationTokenSource cts = new CancellationTokenSource();
        byte[] bytes;
        AssetBundle bundle;
        float done;

        WWW(string url, bool fromCache) { this.url = url; }

        // Downloads url at once; text reads the reply as UTF-8 when it is done.
        public WWW(string url) : this(url, false)
        {
            WebFetch.Run(() => new HttpRequestMessage(HttpMethod.Get, url), cts.Token, p => done = p, (code, data, err) => Finish(data, err));
        }

        public static string EscapeURL(string s) => WebUtility.UrlEncode(s);

        // A bundle cached under this url and version is read from disk; otherwise it is downloaded and cached.
        public static WWW LoadFromCacheOrDownload(string url, int version)
        {
            var w = new WWW(url, true);
            if (Caching.IsVersionCached(url, version))
            {
                byte[] data = Caching.Load(url, version);
                EngineLoop.Post(() => w.Finish(data, null));
                return w;
            }
            WebFetch.Run(() => new HttpRequestMessage(HttpMethod.Get, url), w.cts.Token, p => w.done = p, (code, data, err) =>
            {
                if (err == null) Caching.Store(url, version, data);
                w.Finish(data, err);
            });
            return w;
        }

        void Finish(byte[] data, string err)
        {
            bytes = data;
            error = err;
            done = 1;
            isDone = true;
        }

        public bool isDone { get; private set; }
        public float progress => done;
        public string error { get; private set; }
        public string text => bytes == null ? "" : System.Text.Encoding.UTF8.GetString(bytes);
        public AssetBundle assetBundle => bundle ??= AssetBundle.FromBytes(url, bytes);
        public override bool keepWaiting => !isDone;

        public void Dispose() => cts.Cancel();
    }
}
