using System.Threading.Tasks;
using Common.Base.Dependencies.Handlers;
using Common.Base.Dependencies.Mapper;
using Common.Base.Dependencies.Networking;
using Common.Base.Dependencies.Preferences;
using Infraestructure.Base.DTO.DataParty;
using Infraestructure.Base.Networking;
using Infraestructure.Base.Repositories.Base.WS;

namespace Infraestructure.Repositories.WS
{
    /// <summary>
    /// Sends usage tracking events (camelCase JSON with ISO dates).
    /// </summary>
    public class WsDataPartyRepository : WsBaseRepository, IWsDataPartyRepository
    {
        private readonly IUserPreferencesDependency _userPreferences;

        public WsDataPartyRepository(INetworkDependency networkDependency, IMapperDependency mapperDependency, IUserPreferencesDependency userPreferences, ITlsClientHandler tlsClientHandler) : base(networkDependency, mapperDependency, tlsClientHandler)
        {
            _userPreferences = userPreferences;
        }

        /// <summary>
        /// Throws when the service does not accept the event.
        /// </summary>
        public async Task SendDataPartyAsync(DataPartyDTO request)
        {
            using (var client = new PlainApiClient("https://api.clientportal.example/", NetworkDependency, _userPreferences, TlsClientHandler))
            {
                var response = await client.POSTDataParty("col/shared/dataparty//api/DataParty/SendData", request);
                response.EnsureSuccessStatusCode();
            }
        }
    }
}
