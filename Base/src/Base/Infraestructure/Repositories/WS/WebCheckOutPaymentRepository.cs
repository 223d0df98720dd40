/*
 * Creates web checkout payments and queries a payment's status through the remote API, sending the
 * Cemento token with both requests. Both paths use the same prefix plus one of two constant
 * suffixes, and the status suffix has a {0} slot that is filled with the document number.
 * CreatePayment uses PlainApiClient with a custom user agent, while IsPaymentMade uses ApiClient.
 */
using Base.Infraestructure.DTO.PaymentPlaceToPay;
using Base.Infraestructure.Repositories.Data;
using Common.Base.Dependencies.Handlers;
using Common.Base.Dependencies.Mapper;
using Common.Base.Dependencies.Networking;
using Common.Base.Dependencies.Preferences;
using Infraestructure.Base.DTO.Response;
using Infraestructure.Base.Entities;
using Infraestructure.Base.Networking;
using Infraestructure.Base.Repositories.Base.WS;
using System;
using System.Threading.Tasks;

namespace Base.Infraestructure.Repositories.WS
{
    public class WebCheckOutPaymentRepository : WsBaseRepository, IWebCheckOutPaymentRepository
    {
        private const string _paymentsUrl = "api/PaymentWebCheckOut";
        /// <summary>
        /// This is a format template: the document number A1 turns it into
        /// api/StatusOrderPayment/A1.
        /// </summary>
        private const string _paymentUrlIsvalidate = "api/StatusOrderPayment/{0}";
        private IUserPreferencesDependency _userPreferences;
        private ITokenRepository _infoTokenRepository;
        public WebCheckOutPaymentRepository(INetworkDependency networkDependency, IMapperDependency mapperDependency, IUserPreferencesDependency userPreferences, ITokenRepository infoTokenRepository, ITlsClientHandler tlsClientHandler) : base(networkDependency, mapperDependency, tlsClientHandler)
        {
            _userPreferences = userPreferences;
            _infoTokenRepository = infoTokenRepository;
        }

        public async Task<ResponseDTO<object>> CreatePayment(WebCheckOutPaymentRequestDto request, string productName, string version)
        {
            ResponseDTO<object> asd = null;

            using (var client = new PlainApiClient("https://api.clientportal.example/", NetworkDependency, _userPreferences, TlsClientHandler))
            {
                // The user agent is set before the POST so that the product name and version go
                // out with this request.
                client.SetUserAgent(productName, version);
                asd = await client.POSTAsync<ResponseDTO<object>>("col/payments/history/" + _paymentsUrl, request, _infoTokenRepository.GetTokenCemento(), true);
            }
            return asd;
        }
        public async Task<ResponseDTO<Base.Infraestructure.DTO.Request.Order.PaymentStatusResponseDTO>> IsPaymentMade(string domumentNumber)
        {
            // A null domumentNumber formats as an empty string, leaving the path ending in a
            // slash.
            string q = string.Format(_paymentUrlIsvalidate, domumentNumber);

            ResponseDTO<Base.Infraestructure.DTO.Request.Order.PaymentStatusResponseDTO> props = null;
            using (var client = new ApiClient("https://api.clientportal.example/", NetworkDependency, _userPreferences, TlsClientHandler))
            {
                // Both requests read the Cemento token at call time, so a token that changes
                // between calls is picked up.
                props = await client.GETAsync<ResponseDTO<Base.Infraestructure.DTO.Request.Order.PaymentStatusResponseDTO>>("col/payments/history/" + q, _infoTokenRepository.GetTokenCemento(), true);
            }
            return props;
        }
    }
}
