/*
 * Exposes two financial queries of the cement web service, a purse lookup and an advance lookup.
 * Each method takes the cement token at call time, posts its request DTO through a short-lived
 * ApiClient with useToken set, and returns what the client deserializes: a single purse DTO or a
 * list of advance DTOs.
 */
using Common.Base.Dependencies.Handlers;
using Common.Base.Dependencies.Mapper;
using Common.Base.Dependencies.Networking;
using Common.Base.Dependencies.Preferences;
using Constants.Base;
using Infraestructure.Base.Networking;
using Infraestructure.Cemento.Networking;
using Infraestructure.Base.Repositories.Base.WS;
using Infraestructure.Cemento.DTO.Request.Financial;
using Infraestructure.Cemento.DTO.Response.Financial;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Infraestructure.Cemento.Repositories.WS
{
    public class WSFinancialRepository : WsBaseRepository, IWSFinancialRepository
    {
        IUserPreferencesDependency _userPreferences;
        global::Base.Infraestructure.Repositories.Data.ITokenRepository _infoTokenRepository;
        public WSFinancialRepository(
            INetworkDependency networkDependency,
            IMapperDependency mapperDependency,
            IUserPreferencesDependency userPreferences,
            global::Base.Infraestructure.Repositories.Data.ITokenRepository infoTokenRepository,
            ITlsClientHandler tlsClientHandler) :
        base(networkDependency, mapperDependency, tlsClientHandler)
        {
            _userPreferences = userPreferences;
            _infoTokenRepository = infoTokenRepository;
        }

        public async Task<ConsultPurseResponseDTO> ConsultPurseAsync(ConsultPurseRequestDTO consultPurseRequestDTO)
        {
            // Read on every call, so the most recently stored token is sent.
            string tokenAutentication = _infoTokenRepository.GetTokenCemento();
            

                // A new DTO is created here, but the awaited POST below replaces it whenever that
                // call completes.
                ConsultPurseResponseDTO response = new ConsultPurseResponseDTO();
                using (ApiClient client = new ApiClient("https://api.cement-services.example/", NetworkDependency, _userPreferences, TlsClientHandler))
                {
                    // The client is disposed as soon as this await completes, and the response is
                    // returned after the using block has closed.
                    response = await client.POSTAsyncExec<ConsultPurseResponseDTO>("col/cement/general//Api/Financial/ConsultPurse", consultPurseRequestDTO, tokenAutentication, useToken: true);
                }
            
                return response;
        }

        public async Task<List<ConsultAdvanceResponseDTO>> ConsultAdvanceAsync(ConsultAdvanceRequestDTO consultAdvanceRequestDTO)
        {
            string tokenAutentication = _infoTokenRepository.GetTokenCemento();

            // As in ConsultPurseAsync, this starting list is replaced by the result of the POST
            // below.
            List<ConsultAdvanceResponseDTO> response = new List<ConsultAdvanceResponseDTO>();
            using (ApiClient client = new ApiClient("https://api.cement-services.example/", NetworkDependency, _userPreferences, TlsClientHandler))
            {
                // useToken is named here, and the payload is posted to the ConsultAdvance path on
                // the same base address as the purse query.
                response = await client.POSTAsyncExec<List<ConsultAdvanceResponseDTO>>("col/cement/general//Api/Financial/ConsultAdvance", consultAdvanceRequestDTO, tokenAutentication, useToken: true);
            }

            return response;
        }
    }
}
