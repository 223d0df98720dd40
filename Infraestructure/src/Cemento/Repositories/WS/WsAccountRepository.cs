/*
 * Fetches account lists for a nit from the cement portal's AccountInfo service. Both methods
 * follow the same steps. Each reads the cement token from the token repository, wraps the nit in
 * an AccountsRequestDTO and opens a fresh ApiClient on the portal base URL. It then sets the AppId
 * header, POSTs through POSTAsyncExec and hands the deserialized list back. The two methods differ
 * only in the last path segment: ConsultAccounts or ConsultAccountsOrdered.
 */
using System;
using System.Collections.Generic;
using Infraestructure.Base.Repositories.Base.WS;
using Common.Base.Dependencies.Handlers;
using Common.Base.Dependencies.Preferences;
using Common.Base.Dependencies.Networking;
using Common.Base.Dependencies.Mapper;
using Base.Infraestructure.Repositories.Data;
using Constants.Base;
using System.Threading.Tasks;
using Infraestructure.Cemento.Networking;
using Infraestructure.Cemento.DTO.Request;
using Infraestructure.Cemento.DTO.V3;

namespace Infraestructure.Cemento.Repositories.WS
{
    public class WsAccountRepository : WsBaseRepository, IWsAccountRepository
    {
        /// <summary>
        /// Used only as an argument to each ApiClient constructor built in this class.
        /// </summary>
        private IUserPreferencesDependency _userPreferences;
        private ITokenRepository _infoTokenRepository;
        public WsAccountRepository(INetworkDependency networkDependency,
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
        //Consulta Cuentas por Nit
        public async Task<IList<AccountDTO>> GetAccountsAsync(string nit)
        {
            // The token is read again on every call instead of being kept in a field, so the next
            // request picks up a token that the token repository has replaced.
            var token = _infoTokenRepository.GetTokenCemento();

            var request = new AccountsRequestDTO
            {
                Nit = nit
            };

            var baseUrl = "https://api.cementportal.example/";
            // A new client is created for each request, and the using block disposes it once the
            // awaited POST completes or throws.
            using (var client = new ApiClient(baseUrl, NetworkDependency, _userPreferences, TlsClientHandler))
            {
                client.SetHeader("AppId", "YOUR_APP_ID");
                var response = await client.POSTAsyncExec<List<AccountDTO>>("col/cement/placeorders/" + "/api/AccountInfo/" + "ConsultAccounts", request, token, true);
                
                // Whatever POSTAsyncExec yields, null included, is returned unchanged as the
                // IList.
                return response;
            }

        }

        //Consulta Cuentas Ordenadas
        public async Task<IList<AccountDTO>> GetPurchaseOrderAccountsAsync(string nit)
        {
            var token = _infoTokenRepository.GetTokenCemento();

            var request = new AccountsRequestDTO
            {
                Nit = nit
            };


            var baseUrl = "https://api.cementportal.example/";

            using (var client = new ApiClient(baseUrl, NetworkDependency, _userPreferences, TlsClientHandler))
            {
                client.SetHeader("AppId", "YOUR_APP_ID");
                // Sends the same request body and token as GetAccountsAsync; only the endpoint
                // name differs.
                var response = await client.POSTAsyncExec<List<AccountDTO>>("col/cement/placeorders/" + "/api/AccountInfo/" + "ConsultAccountsOrdered", request, token, true);

                return response;
            }
        }
    }
}
