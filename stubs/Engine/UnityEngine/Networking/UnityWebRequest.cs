// Stand-in for UnityEngine.Networking.UnityWebRequest: real HTTP through HttpClient, finished off the main thread.
using System;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class DownloadHandler : IDisposable
    {
        internal byte[] m_Data;

        public string text { get { return m_Data == null ? "" : Encoding.UTF8.GetString(m_Data); } }

        public void Dispose() { }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler
    {
    }

    public sealed class UnityWebRequestAsyncOperation : AsyncOperation
    {
    }

    public class UnityWebRequest : IDisposable
    {
        static readonly HttpClient s_Client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };

        readonly CancellationTokenSource m_Cancel = new CancellationTokenSource();
        volatile bool m_Done;

        public string url { get; set; }
        public string method { get; set; }
        // Seconds; 0 waits without limit.
        public int timeout { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public string error { get; private set; }
        public bool isDone { get { return m_Done; } }
        public bool isNetworkError { get; private set; }
        public bool isHttpError { get; private set; }

        public UnityWebRequest(string url, string method)
        {
            this.url = url;
            this.method = method;
        }

        public static UnityWebRequest Get(string uri)
        {
            return new UnityWebRequest(uri, "GET") { downloadHandler = new DownloadHandlerBuffer() };
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var op = new UnityWebRequestAsyncOperation();
            // The request finishes on a thread-pool thread, so isDone can become true at any point
            // in a frame, while Unity's request completes during the engine's update on the main
            // thread.
            Task.Run(async () =>
            {
                await Send();
                m_Done = true;
                op.SetDone();
            });
            return op;
        }

        async Task Send()
        {
            using var cts = CancellationTokenSource.CreateLinkedTokenSource(m_Cancel.Token);
            if (timeout > 0) cts.CancelAfter(TimeSpan.FromSeconds(timeout));
            try
            {
                using var request = new HttpRequestMessage(new HttpMethod(method), url);
                using HttpResponseMessage response = await s_Client.SendAsync(request, cts.Token);
                byte[] body = await response.Content.ReadAsByteArrayAsync(cts.Token);
                if (downloadHandler != null) downloadHandler.m_Data = body;
                if ((int)response.StatusCode >= 400)
                {
                    isHttpError = true;
                    error = "HTTP/1.1 " + (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                isNetworkError = true;
                if (e is OperationCanceledException) error = "Request timeout";
                else if (e.InnerException is SocketException se && se.SocketErrorCode == SocketError.HostNotFound) error = "Cannot resolve destination host";
                else error = "Cannot connect to destination host";
            }
        }

        public void Dispose() { m_Cancel.Cancel(); }
    }
}
