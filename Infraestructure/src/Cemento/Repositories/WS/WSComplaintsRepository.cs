/*
 * Wraps the complaint endpoints of a remote cement web service in async calls that look up
 * complaint history, list products, list categories for a product, list subjects for a product and
 * category, and submit a new complaint. Each method reads the cement token from the injected token
 * repository at call time. It then opens a fresh ApiClient on the same base address with the
 * shared network, preferences and TLS dependencies, sends one request, and disposes the client
 * once the awaited call finishes. Lookups use GETAsync, while the filtered history query and the
 * insert use POSTAsyncExec, each with the token flag set to true.
 */
using Common.Base.Dependencies.Handlers;
using Common.Base.Dependencies.Mapper;
using Common.Base.Dependencies.Networking;
using Common.Base.Dependencies.Preferences;
using Constants.Base;
using Infraestructure.Base.Repositories.Base.WS;
using Infraestructure.Cemento.Networking;
using Infraestructure.DTO.Request.Complaint;
using Infraestructure.DTO.Response.Complaints;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Infraestructure.Cemento.Repositories.WS
{
    public class WSComplaintsRepository : WsBaseRepository, IWSComplaintsRepository
    {
        /// <summary>
        /// Passed to every ApiClient this class creates; it is not read anywhere else in the class.
        /// </summary>
        IUserPreferencesDependency _userPreferences;
        /// <summary>
        /// Supplies the bearer value for each request, through GetTokenCemento only.
        /// </summary>
        global::Base.Infraestructure.Repositories.Data.ITokenRepository _infoTokenRepository;
        public WSComplaintsRepository(INetworkDependency networkDependency, IMapperDependency mapperDependency, IUserPreferencesDependency userPreferences, global::Base.Infraestructure.Repositories.Data.ITokenRepository infoTokenRepository, ITlsClientHandler tlsClientHandler) : 
        base(networkDependency, mapperDependency, tlsClientHandler)
        {
            _userPreferences = userPreferences;
            _infoTokenRepository = infoTokenRepository;
        }

        public async Task<List<ComplaintHistoryResponseDTO>> GetComplaintHistory(ComplaintsHistoryRequestDTO request)
        {
            // The token is fetched per call rather than stored in the constructor, so a token
            // replaced between calls is used by the next request.
            string tokenAutentication = _infoTokenRepository.GetTokenCemento();
            // The using block disposes the client after the awaited POST returns, and also when it
            // throws, so no client outlives a single request.
            using (ApiClient client = new ApiClient("https://api.cement-services.example/", this.NetworkDependency, _userPreferences, TlsClientHandler))
            {
                // The trailing true is the same useToken flag that WSFinancialRepository passes by
                // name, telling the client to attach tokenAutentication.
                var response = await client.POSTAsyncExec<List<ComplaintHistoryResponseDTO>>("col/cement/general/api/Complaints/GetAllFilteredAsync", request, tokenAutentication, true);
                return response;
            }
           
        }


        public async Task<List<string>> GetProducts()
        {
            string tokenAutentication = _infoTokenRepository.GetTokenCemento();
            using (ApiClient client = new ApiClient("https://api.cement-services.example/", this.NetworkDependency, _userPreferences, TlsClientHandler))
            {

                var respose = await client.GETAsync<List<string>>("col/cement/general/api/Complaints/AllComplaintProduct", tokenAutentication, true);
                return respose;
            }


           
        }

        public async Task<List<string>> GetComplaintCategory(string product)
        {
            
            string tokenAutentication = _infoTokenRepository.GetTokenCemento();
            // The product is placed into the query string exactly as given, so a product of "A"
            // requests "AllComplaintCategory?product=A".
            string url = $"col/cement/general/api/Complaints/AllComplaintCategory?product={product}";
            using (ApiClient client = new ApiClient("https://api.cement-services.example/", this.NetworkDependency, _userPreferences, TlsClientHandler))
            {

                var respose = await client.GETAsync<List<string>>(url, tokenAutentication, true);
                return respose;
            }

        }

        public async Task<List<ComplaintSubjectResponseDTO>> GetComplaintSubjects(string product, string category)
        {

            string tokenAutentication = _infoTokenRepository.GetTokenCemento();
            // Both values are inlined into the query in this order, so product "A" and category
            // "B" give "AllComplaintSubject?product=A&category=B".
            string url = $"col/cement/general/api/Complaints/AllComplaintSubject?product={product}&category={category}";
            using (ApiClient client = new ApiClient("https://api.cement-services.example/", this.NetworkDependency, _userPreferences, TlsClientHandler))
            {

                var respose = await client.GETAsync<List<ComplaintSubjectResponseDTO>>(url, tokenAutentication, true);
                return respose;
            }

        }

        public async Task<ComplaintHistoryResponseDTO> ConfirmNewComplaint(ConfirmComplaintRequestDTO request)
        {
            string tokenAutentication = _infoTokenRepository.GetTokenCemento();
            using (ApiClient client = new ApiClient("https://api.cement-services.example/", this.NetworkDependency, _userPreferences, TlsClientHandler))
            {
                // Unlike the history query, this returns a single ComplaintHistoryResponseDTO, the
                // record the service sends back for the inserted complaint.
                var response = await client.POSTAsyncExec<ComplaintHistoryResponseDTO>("col/cement/general/api/Complaints/InsertNew", request, tokenAutentication, true);
                return response;
            }

        }

    }
}
