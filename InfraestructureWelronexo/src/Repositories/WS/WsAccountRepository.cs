using System.Collections.Generic;
using System.Threading.Tasks;
using Base.Infraestructure.Repositories.Data;
using Common.Base.Dependencies.Handlers;
using Common.Base.Dependencies.Mapper;
using Common.Base.Dependencies.Networking;
using Common.Base.Dependencies.Preferences;
using Infraestructure.Base.Repositories.Base.WS;
using Infraestructure.Cemento.DTO.Request;
using Infraestructure.Cemento.Networking;
using Infraestructure.Welronexo.DTO;

namespace Infraestructure.Welronexo.Repositories.WS
{
    /// <summary>
    /// Welronexo projects of the NIT, with the Welronexo token.
    /// </summary>
    public class WsAccountRepository : WsBaseRepository, IWsAccountRepository
    {
        private readonly IUserPreferencesDependency _userPreferences;
        private readonly ITokenRepository _infoTokenRepository;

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

        //Queries projects by Nit
        public async Task<List<AccountDTO>> GetAccountsAsync(string nit)
        {
            var token = _infoTokenRepository.GetTokenWelronexo();
            var request = new AccountsRequestDTO
            {
                Nit = nit
            };

            using (var client = new ApiClient("https://api.orderportal.example/", NetworkDependency, _userPreferences, TlsClientHandler))
            {
                return await client.POSTAsyncExec<List<AccountDTO>>("col/welronexo/placeorders//api/AccountInfo/ConsultAccounts", request, token, true);
            }
        }
    }
}
