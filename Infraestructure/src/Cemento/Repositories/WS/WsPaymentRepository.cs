/*
 * Fetches payment data from the cement back end: the payment history, a page of invoices and the
 * PDF link for one invoice. Each call reads the cement token when it runs, opens a short-lived
 * ApiClient over the shared network, preferences and TLS dependencies, and returns the
 * deserialized response as received. Payment history goes to a separate payments host through
 * POSTPaymentHistoryAsync. The two invoice calls use the general API host through POSTAsync, not
 * the POSTAsyncExec used in the order and product repositories.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Base.Infraestructure.Repositories.Data;
using Common.Base.Dependencies.Handlers;
using Common.Base.Dependencies.Mapper;
using Common.Base.Dependencies.Networking;
using Common.Base.Dependencies.Preferences;
using Constants.Base;
using Infraestructure.Base.DTO.Response;
using Infraestructure.Base.Networking;
using Infraestructure.Base.Repositories.Base.WS;
using Infraestructure.Cemento.DTO;
using Infraestructure.Cemento.DTO.Request.Payment;
using Infraestructure.Cemento.DTO.Response;
using Infraestructure.Cemento.DTO.Response.Payment;
using Infraestructure.Cemento.Entities;
using Infraestructure.Cemento.Networking;
using Infraestructure.Cemento.Repositories.WS;

namespace Infraestructure.Cemento.Repositories.WS
{
    /// <summary>
    /// Built like the order repository: the base class holds the network and TLS dependencies, and
    /// the two fields below feed each request.
    /// </summary>
    public class WsPaymentRepository : WsBaseRepository, IWsPaymentRepository
    {
        private IUserPreferencesDependency _userPreferences;
        /// <summary>
        /// Read once per call, so each request carries whatever token is current at that moment.
        /// </summary>
        private ITokenRepository _infoTokenRepository;

        public WsPaymentRepository(INetworkDependency networkDependency,
                                     IMapperDependency mapperDependency,
                                     IUserPreferencesDependency userPreferences,
                                     ITokenRepository infoTokenRepository,
                                      ITlsClientHandler tlsClientHandler)
            : base(networkDependency, mapperDependency, tlsClientHandler)
        {
            _userPreferences = userPreferences;
            _infoTokenRepository = infoTokenRepository;
        }

        public async Task<PaymentHistoryResponseDTO> GetPaymentHistory(PaymentHistoryRequestDTO request)
        {
            string token = _infoTokenRepository.GetTokenCemento();
            PaymentHistoryResponseDTO response = null;
            // The only call in this class aimed at the payments host; its path starts with a slash
            // and has no col/cement prefix.
            using (ApiClient client = new ApiClient("https://payments.orderportal.example/", NetworkDependency, _userPreferences, TlsClientHandler))
            {
                response = await client.POSTPaymentHistoryAsync<PaymentHistoryResponseDTO>("/webapi/Api/PlaceToPayPayments/FindHistory", request, token, true);
            }

            return response;
        }

        /// <summary>
        /// page is a string placed unchanged into the query string.
        /// </summary>
        public async Task<ResponsePaging<List<InvoiceResponseDTO>>> GetInvoices(InvoiceRequestDTO request, string page)
        {
            string token = _infoTokenRepository.GetTokenCemento();
            ResponsePaging<List<InvoiceResponseDTO>> response = null;
            // The page size is fixed at 10, so page "3" yields pageNumber=3&pageSize=10; the
            // caller controls only which page is fetched.
            string endpoint = $"col/cement/general//api/Payments/FindBills?pagingParameter.pageNumber={page}&pagingParameter.pageSize=10";

            using (ApiClient client = new ApiClient("https://api.orderportal.example/", NetworkDependency, _userPreferences, TlsClientHandler))
            {
                // The filter travels in the POST body while the paging values travel in the query
                // string.
                response = await client.POSTAsync<ResponsePaging<List<InvoiceResponseDTO>>>(endpoint, request, token, true);
            }

            return response;
        }

        public async Task<ResponseDTO<string>> GetUrlInvoicePDF(string invoiceID)
        {
            string token = _infoTokenRepository.GetTokenCemento();
            ResponseDTO<string> response = null;
            // The caller's invoice id is wrapped as NroFactura with no check, so an empty or null
            // id is sent as it is.
            GetInvoicePDFRequest request = new GetInvoicePDFRequest
            {
                NroFactura = invoiceID
            };

            using (ApiClient client = new ApiClient("https://api.orderportal.example/", NetworkDependency, _userPreferences, TlsClientHandler))
            {
                // The result is returned as received; the client does not unwrap the ResponseDTO
                // envelope around the string.
                response = await client.POSTAsync<ResponseDTO<string>>("col/cement/general//api/Payments/GetBillPdfUrl", request, token, true);
            }
            return response;
        }
    }
}
