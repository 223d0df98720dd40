/*
 * Supplies networking services: an HttpClientHandler that uses the system default proxy and hands
 * server certificate checks to CertificateValidatorHelper, and a connectivity check.
 */
using System.Net;
using System.Net.Http;
using Common.Shared.Classes.Helpers;
using global::Common.Base.Dependencies.Handlers;
using global::Common.Base.Dependencies.Networking;
using Xamarin.Essentials;

namespace LibraryShared.Classes.DependencyClients
{
    public class NetworkClient : INetworkDependency, ITlsClientHandler
    {
        public HttpClientHandler GetHttpClientHandler()
        {
            var handler = new HttpClientHandler
            {
                UseProxy = true,
                Proxy = WebRequest.DefaultWebProxy,
                ServerCertificateCustomValidationCallback = (message, cert, chain, errors) =>
                {
                    return CertificateValidatorHelper.ValidateServerCertificate(message, cert, chain, errors);

                }
            };

            return handler;
        }

        public bool IsConnected()
        {
            // True only for full internet access; Local and ConstrainedInternet both count as not
            // connected.
            return Connectivity.NetworkAccess == NetworkAccess.Internet;
        }
    }
}
