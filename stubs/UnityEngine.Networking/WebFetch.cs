// Stand-in plumbing for UnityWebRequest and WWW: one HTTP request over HttpClient on a background task, written for this project.
using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    internal static class WebFetch
    {
        static readonly HttpClient client = new HttpClient();

        // Reports download progress (0..1) from the background task and posts (status code, body, error)
        // to the main thread; a failure with no response comes back as code 0 with an error text.
        internal static void Run(Func<HttpRequestMessage> makeRequest, CancellationToken ct, Action<float> progress, Action<long, byte[], string> done)
        {
            Task.Run(async () =>
            {
                long code = 0;
                byte[] data = null;
                string error = null;
                try
                {
                    using HttpRequestMessage req = makeRequest();
                    using HttpResponseMessage resp = await client.SendAsync(req, HttpCompletionOption.ResponseHeadersRead, ct);
                    long total = resp.Content.Headers.ContentLength ?? -1;
                    var ms = new MemoryStream();
                    using (Stream s = await resp.Content.ReadAsStreamAsync(ct))
                    {
                        var buf = new byte[81920];
                        int n;
                        while ((n = await s.ReadAsync(buf, ct)) > 0)
                        {
                            ms.Write(buf, 0, n);
                            if (total > 0) progress(Math.Min(1f, ms.Length / (float)total));
                        }
                    }
                    code = (long)resp.StatusCode;
                    data = ms.ToArray();
                    if (code >= 400) error = "HTTP/1.1 " + code + " " + resp.ReasonPhrase;
                }
                catch (Exception e)
                {
                    code = 0;
                    error = ct.IsCancellationRequested ? "Request aborted" : e.GetBaseException().Message;
                }
                progress(1f);
                EngineLoop.Post(() => done(code, data, error));
            });
        }
    }
}
