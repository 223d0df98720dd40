using System.Collections.Generic;
using System.Threading.Tasks;
using Base.Infraestructure.DTO.User;
using Base.Infraestructure.Repositories.Data;
using Base.Infraestructure.Repositories.WS;
using Common.Base.Dependencies.Handlers;
using Common.Base.Dependencies.Mapper;
using Common.Base.Dependencies.Networking;
using Common.Base.Dependencies.Preferences;
using Infraestructure.Base.Repositories.Base.WS;
using Infraestructure.DTO.Response.PortalLogin;

namespace Infraestructure.Repositories.WS
{
    /// <summary>
    /// Portal login services: the portal applications, the signed-in user and permission
    /// requests. Every call goes with the login token and answers in the usual envelope.
    /// </summary>
    public class WsPortalLoginRepository : WsBaseRepository, IWsPortalLoginRepository
    {
        private readonly IUserPreferencesDependency _userPreferences;
        private readonly ITokenRepository _infoTokenRepository;

        public WsPortalLoginRepository(INetworkDependency networkDependency, IMapperDependency mapperDependency, IUserPreferencesDependency userPreferences, ITokenRepository infoTokenRepository, ITlsClientHandler tlsClientHandler) : base(networkDependency, mapperDependency, tlsClientHandler)
        {
            _userPreferences = userPreferences;
            _infoTokenRepository = infoTokenRepository;
        }

        public async Task<List<ApplicationInfoDTO>> GetApplicationsAsync()
        {
            using (var client = new ApiClient("https://api.clientportal.example/", NetworkDependency, _userPreferences, TlsClientHandler))
            {
                return await client.POSTAsyncExec<List<ApplicationInfoDTO>>("col/cement/general//api/PortalLogin/GetApplications", null, _infoTokenRepository.GetTokenLogin(), true);
            }
        }

        public async Task<UserDTO> GetUserInfoAsync()
        {
            using (var client = new ApiClient("https://api.clientportal.example/", NetworkDependency, _userPreferences, TlsClientHandler))
            {
                return await client.POSTAsyncExec<UserDTO>("col/cement/general//api/PortalLogin/GetUserInfo", null, _infoTokenRepository.GetTokenLogin(), true);
            }
        }

        /// <summary>
        /// True when the request reached the commercial advisor.
        /// </summary>
        public async Task<bool> RequestNitAccesWithUserNameAllAppsAsync(List<RequestNitAccesWithUserNameDTO> request)
        {
            using (var client = new ApiClient("https://api.clientportal.example/", NetworkDependency, _userPreferences, TlsClientHandler))
            {
                return await client.POSTAsyncExec<bool>("col/cement/general//api/PortalLogin/RequestNitAccesWithUserNameAllApps", request, _infoTokenRepository.GetTokenLogin(), true);
            }
        }
    }
}
