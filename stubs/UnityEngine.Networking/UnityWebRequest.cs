// Stand-in for UnityEngine.Networking (UnityWebRequest, DownloadHandler, UnityWebRequestAsyncOperation): only the members the scripts call, written for this project.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        /// <summary>
        /// Unity's enum also has DataProcessingError, which this stub never produces.
        /// </summary>
        public enum Result { InProgress, Success, ConnectionError, ProtocolError }

        readonly string url;
        readonly CancellationTokenSource cts = new CancellationTokenSource();
        byte[] body;
        string contentType;
        string verb;
        UnityWebRequestAsyncOperation op;

        UnityWebRequest(string url, string method)
        {
            this.url = url;
            verb = method;
        }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, "GET");

        public static UnityWebRequest Post(string uri, WWWForm formData)
            => new UnityWebRequest(uri, "POST") { body = formData.data, contentType = "application/x-www-form-urlencoded" };

        public string method
        {
            get => verb;
            set
            {
                if (!isModifiable) throw new InvalidOperationException("UnityWebRequest has already been sent; cannot modify the method");
                verb = value;
            }
        }

        public bool isModifiable => op == null;
        public Result result { get; private set; } = Result.InProgress;
        public bool isNetworkError => result == Result.ConnectionError;
        public string error { get; private set; }
        /// <summary>
        /// This is get-only and is always the plain byte buffer, whereas Unity lets callers assign
        /// their own DownloadHandler.
        /// </summary>
        public DownloadHandler downloadHandler { get; } = new DownloadHandler();

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (op != null) return op;
            op = new UnityWebRequestAsyncOperation();
            WebFetch.Run(() =>
            {
                var req = new HttpRequestMessage(new HttpMethod(verb), url);
                if (body != null)
                {
                    req.Content = new ByteArrayContent(body);
                    req.Content.Headers.TryAddWithoutValidation("Content-Type", contentType);
                }
                return req;
            }, cts.Token, p => { }, (code, data, err) =>
            {
                downloadHandler.bytes = data;
                error = err;
                result = err == null ? Result.Success : code == 0 ? Result.ConnectionError : Result.ProtocolError;
                op.isDone = true;
            });
            return op;
        }

        [Obsolete("Use SendWebRequest")]
        public AsyncOperation Send() => SendWebRequest();

        public void Dispose() => cts.Cancel();
    }

    public class DownloadHandler
    {
        internal byte[] bytes;

        internal DownloadHandler() { }

        public string text
        {
            get
            {
                if (bytes == null) return "";
                using var r = new StreamReader(new MemoryStream(bytes), Encoding.UTF8, true);
                return r.ReadToEnd();
            }
        }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequestAsyncOperation() { }
    }
}
