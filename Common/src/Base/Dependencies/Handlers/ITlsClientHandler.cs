using System.Net.Http;

namespace Common.Base.Dependencies.Handlers
{
    public interface ITlsClientHandler
    {
        /// <summary>
        /// Handler the API clients build their HttpClient on; they do not dispose it.
        /// </summary>
        HttpClientHandler GetHttpClientHandler();
    }
}
