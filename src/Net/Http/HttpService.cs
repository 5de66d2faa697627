/*
 * A scene singleton holding an HttpClient and a server address, which sends a GET there and passes
 * ServerResponse as the expected reply type.
 */
using UnityEngine;

namespace Net.Http
{
    public delegate void HttpCallback(HttpResponse response);

    public enum HttpResultCode
    {
        Success = 0,
        SystemError = 1,
        OldVersion = 2,
    }

    /// <summary>
    /// Looks the game server up over HTTP.
    /// </summary>
    public class HttpService : SingletonMonoBehavior<HttpService>
    {
        public HttpClient httpClient;
        public string serverUrl;

        /// <summary>
        /// httpClient and serverUrl must be assigned first; a null httpClient throws
        /// NullReferenceException here.
        /// </summary>
        public void SendGetServer(HttpCallback callback)
        {
            httpClient.SendGetRequest(serverUrl, null, callback, typeof(ServerResponse));
        }
    }
}
