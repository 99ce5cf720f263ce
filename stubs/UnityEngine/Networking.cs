// Engine stand-in: not Unity. Web requests go through HttpClient, synchronously inside SendWebRequest; the
// host names in the game's URLs are mapped to this machine by StandIn.HostMap.
using System;
using System.Net.Http;

namespace UnityEngine.Networking
{
    public class UnityWebRequestAsyncOperation : AsyncOperation { }

    public class UnityWebRequest : IDisposable
    {
        /// <summary>
        /// Every request gives up after 10 seconds, whereas Unity's requests have no timeout unless
        /// one is set.
        /// </summary>
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        public enum Result { InProgress, Success, ConnectionError, ProtocolError, DataProcessingError }

        public string url { get; set; }
        public string method { get; set; } = "GET";
        public DownloadHandler downloadHandler { get; set; }
        public string error { get; private set; }
        public bool isDone { get; private set; }
        public Result result { get; private set; }
        public bool isNetworkError => result == Result.ConnectionError;
        public bool isHttpError => result == Result.ProtocolError;

        public UnityWebRequest(string url) { this.url = url; }
        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri) { downloadHandler = new DownloadHandlerBuffer() };

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            try
            {
                using var response = client.Send(new HttpRequestMessage(new HttpMethod(method), Mapped(url)));
                using var stream = response.Content.ReadAsStream();
                using var buffer = new System.IO.MemoryStream();
                stream.CopyTo(buffer);
                (downloadHandler ??= new DownloadHandlerBuffer()).Receive(buffer.ToArray());
                if (response.IsSuccessStatusCode) result = Result.Success;
                else { result = Result.ProtocolError; error = "HTTP/1.1 " + (int)response.StatusCode; }
            }
            catch (Exception e) when (e is HttpRequestException || e is OperationCanceledException || e is UriFormatException)
            {
                result = Result.ConnectionError;
                error = e.Message;
            }
            isDone = true;
            return new UnityWebRequestAsyncOperation { isDone = true, progress = 1 };
        }

        static string Mapped(string url)
        {
            var b = new UriBuilder(url);
            if (StandIn.HostMap.TryGetValue(b.Host + ":" + b.Port, out var to) || StandIn.HostMap.TryGetValue(b.Host, out to))
            {
                var parts = to.Split(':');
                b.Host = parts[0];
                if (parts.Length > 1) b.Port = int.Parse(parts[1]);
            }
            return b.Uri.ToString();
        }

        public void Dispose() { }
    }

    public class DownloadHandler
    {
        public byte[] data { get; private set; } = new byte[0];
        public string text => System.Text.Encoding.UTF8.GetString(data);
        internal virtual void Receive(byte[] bytes) { data = bytes; }
    }

    public class DownloadHandlerBuffer : DownloadHandler { }

    /// <summary>Gives a blank Texture2D placeholder for what was downloaded.</summary>
    public class DownloadHandlerTexture : DownloadHandler
    {
        public DownloadHandlerTexture(bool readable) { }
        public Texture2D texture { get; private set; }
        internal override void Receive(byte[] bytes)
        {
            base.Receive(bytes);
            texture = new Texture2D { name = "downloaded" };
        }
    }
}
