/*
 * Sends a Nit verification request to the remote API and returns the typed ResponseDTO. The login
 * token is read from ITokenRepository first and passed with the POST. A new ApiClient is created
 * for each call and disposed when the using block ends, after the awaited response has arrived.
 */
using Base.Infraestructure.DTO.Application;
using Base.Infraestructure.DTO.User;
using Base.Infraestructure.Repositories.Data;
using Common.Base.Dependencies.Handlers;
using Common.Base.Dependencies.Mapper;
using Common.Base.Dependencies.Networking;
using Common.Base.Dependencies.Preferences;
using Common.Base.Dependencies.SQL;
using Infraestructure.Base.DTO.Response;
using Infraestructure.Base.Entities;
using Infraestructure.Base.Networking;
using Infraestructure.Base.Repositories.Base.WS;
using System.Threading.Tasks;

namespace Base.Infraestructure.Repositories.WS
{
    public class WsApplicationRepository : WsBaseRepository, IWsApplicationRepository
    {
        /// <summary>
        /// Passed to each ApiClient together with the network dependency and the TLS handler.
        /// </summary>
        private readonly IUserPreferencesDependency _userPreferences;
        private readonly ITokenRepository _infoTokenRepository;

        public WsApplicationRepository(INetworkDependency networkDependency, IMapperDependency mapperDependency, IUserPreferencesDependency userPreferences, ITlsClientHandler tlsClientHandler, ITokenRepository infoTokenRepository) : base(networkDependency, mapperDependency, tlsClientHandler)
        {
            _userPreferences = userPreferences;
            _infoTokenRepository = infoTokenRepository;
        }

        public async Task<ResponseDTO<VerifyNitResponseDTO>> VerifyNitAsync(VerifyNitRequestDTO request)
        {
            // Uses the login token, not the Cemento token that the other web repositories send. An
            // empty string goes out when no token is stored.
            var tokenSsoByB2c = _infoTokenRepository.GetTokenLogin();
            using (var client = new ApiClient("https://api.clientportal.example/", NetworkDependency, _userPreferences, TlsClientHandler))
            {
                var response = await client.POSTAsync<ResponseDTO<VerifyNitResponseDTO>>("col/cement/general//api/PortalLogin/NitExist", request, tokenSsoByB2c, true);
                return response;
            }
        }
    }
}
