using System.Net.Http;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace Common.Shared.Classes.Helpers
{
    public static class CertificateValidatorHelper
    {
        /// <summary>
        /// Accepts the server certificate only when the platform found no error in it or its chain.
        /// </summary>
        public static bool ValidateServerCertificate(HttpRequestMessage message, X509Certificate2 certificate, X509Chain chain, SslPolicyErrors errors)
        {
            return errors == SslPolicyErrors.None;
        }
    }
}
