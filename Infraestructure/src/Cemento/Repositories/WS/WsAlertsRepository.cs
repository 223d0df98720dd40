/*
 * Fetches alerts from the cement portal's Alert service by POST. GetAlertsByAccount posts an
 * account-scoped request and sends no token. GetGeneralAlerts reads a token from the token
 * repository and sends it with the request. Each call builds its own ApiClient on the portal base
 * URL, disposes it when the request ends and returns the deserialized response object as it comes.
 */
using System;
using Common.Base.Dependencies.Handlers;
using System.Threading.Tasks;
using Base.Infraestructure.Repositories.Data;
using Common.Base.Dependencies.Mapper;
using Common.Base.Dependencies.Networking;
using Common.Base.Dependencies.Preferences;
using Constants.Base;
using Infraestructure.Base.DTO.Request.Alerts;
using Infraestructure.Base.DTO.Response;
using Infraestructure.Base.DTO.Response.Alerts;
using Infraestructure.Base.Repositories.Base.WS;
using Infraestructure.Cemento.DTO.Request.NoveltyAlerts;
using Infraestructure.Cemento.DTO.Response.NoveltyAlerts;
using Infraestructure.Cemento.Networking;

namespace Infraestructure.Cemento.Repositories.WS
{
    public class WsAlertsRepository : WsBaseRepository, IWsAlertsRepository
    {
        private IUserPreferencesDependency _userPreferences;
        /// <summary>
        /// Read only by GetGeneralAlerts; GetAlertsByAccount never touches the token repository.
        /// </summary>
        private readonly ITokenRepository _infoTokenRepository;

        public WsAlertsRepository(INetworkDependency networkDependency,
                                    IMapperDependency mapperDependency,
                                    ITokenRepository infoTokenRepository,
                                    IUserPreferencesDependency userPreferences,
                                    ITlsClientHandler tlsClientHandler) : base(networkDependency,
                                                                                     mapperDependency,
                                                                                     tlsClientHandler)
        {
            _userPreferences = userPreferences;
            _infoTokenRepository = infoTokenRepository;
        }

        public async Task<NoveltyAlertsResponseDTO> GetAlertsByAccount(NoveltyAlertsRequestDTO request)
        {
            // Starts as null and is only replaced by the awaited result, so a null from POSTAsync
            // reaches the caller unchanged. An exception from the client propagates instead of
            // producing a null return.
            NoveltyAlertsResponseDTO resp = null;

            string baseUrl = "https://api.cementportal.example/";

            using (ApiClient client = new ApiClient(baseUrl, this.NetworkDependency, _userPreferences, TlsClientHandler))
            {
                // Passes an empty token with the flag set to false. GetGeneralAlerts passes a real
                // token with true.
                resp = await client.POSTAsync<NoveltyAlertsResponseDTO>("col/cement/alerts" + "/api/Alert/GetAlertByAcccount", request, string.Empty, false);

            }

            return resp;
        }

        public async Task<GeneralAlertsResponseDTO> GetGeneralAlerts(GeneralAlertsRequestDTO request)
        {
            GeneralAlertsResponseDTO resp = null;

            // Uses the welronexo token, not the cement token taken by every other authenticated
            // call in these repositories.
            var token = _infoTokenRepository.GetTokenWelronexo();

            string baseUrl = "https://api.cementportal.example/";

            using (ApiClient client = new ApiClient(baseUrl, this.NetworkDependency, _userPreferences, TlsClientHandler))
            {
                // Targets GetAlertsToDisplayApp under the same alerts service prefix that
                // GetAlertsByAccount uses.
                resp = await client.POSTAsync<GeneralAlertsResponseDTO>("col/cement/alerts" + "/api/Alert/GetAlertsToDisplayApp", request, token, true);

            }

            return resp;
        }
    }
}
