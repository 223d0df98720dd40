using System.Collections.Generic;
using System.Threading.Tasks;
using Base.Infraestructure.Repositories.Data;
using Common.Base.Dependencies.Handlers;
using Common.Base.Dependencies.Mapper;
using Common.Base.Dependencies.Networking;
using Common.Base.Dependencies.Preferences;
using Infraestructure.Base.DTO.Response;
using Infraestructure.Base.Repositories.Base.WS;
using Infraestructure.Cemento.Networking;
using Infraestructure.Welronexo.DTO.Request.Payment;
using Infraestructure.Welronexo.DTO.Response.Payment;

namespace Infraestructure.Welronexo.Repositories.WS
{
    /// <summary>
    /// Welronexo invoices: the paged query (10 a page) and the PDF's URL. Answers are returned
    /// in their envelope so that the service reads TotalPages and Header.
    /// </summary>
    public class WsPaymentRepository : WsBaseRepository, IWsPaymentRepository
    {
        private readonly IUserPreferencesDependency _userPreferences;
        private readonly ITokenRepository _infoTokenRepository;

        public WsPaymentRepository(INetworkDependency networkDependency,
                                   IMapperDependency mapperDependency,
                                   IUserPreferencesDependency userPreferences,
                                   ITokenRepository infoTokenRepository,
                                   ITlsClientHandler tlsClientHandler) : base(networkDependency,
                                                                              mapperDependency,
                                                                              tlsClientHandler)
        {
            _userPreferences = userPreferences;
            _infoTokenRepository = infoTokenRepository;
        }

        public async Task<ResponsePaging<List<InvoiceResponseDTO>>> GetInvoices(InvoiceRequestDTO request, string page)
        {
            string endpoint = $"col/welronexo/general//api/Payments/FindBills?pagingParameter.pageNumber={page}&pagingParameter.pageSize=10";

            using (ApiClient client = new ApiClient("https://api.orderportal.example/", NetworkDependency, _userPreferences, TlsClientHandler))
            {
                return await client.POSTAsync<ResponsePaging<List<InvoiceResponseDTO>>>(endpoint, request, _infoTokenRepository.GetTokenWelronexo(), true);
            }
        }

        public async Task<ResponseDTO<string>> GetUrlInvoicePDF(string invoiceID)
        {
            var request = new InvoicePDFRequestDTO
            {
                NroFactura = invoiceID
            };

            using (ApiClient client = new ApiClient("https://api.orderportal.example/", NetworkDependency, _userPreferences, TlsClientHandler))
            {
                return await client.POSTAsync<ResponseDTO<string>>("col/welronexo/general//api/Payments/GetBillPdfUrl", request, _infoTokenRepository.GetTokenWelronexo(), true);
            }
        }
    }
}
