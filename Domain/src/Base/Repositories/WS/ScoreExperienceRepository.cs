using System.Threading.Tasks;
using Base.Infraestructure.Repositories.WS;
using Common.Base.Dependencies.Handlers;
using Common.Base.Dependencies.Mapper;
using Common.Base.Dependencies.Networking;
using Common.Base.Dependencies.Preferences;
using Domain.Base.Models.Order;
using Infraestructure.Base.Repositories.Base.WS;

namespace Infraestructure.Base.Repositories.WS
{
    /// <summary>
    /// Sends an experience score to the survey service; the caller gives the address, the route and
    /// the token of its business line.
    /// </summary>
    public class ScoreExperienceRepository : WsBaseRepository, IScoreExperienceRepository
    {
        private readonly IUserPreferencesDependency _userPreferences;

        public ScoreExperienceRepository(INetworkDependency networkDependency, IMapperDependency mapperDependency, ITlsClientHandler tlsClientHandler, IUserPreferencesDependency userPreferences) : base(networkDependency, mapperDependency, tlsClientHandler)
        {
            _userPreferences = userPreferences;
        }

        /// <summary>
        /// Returns the response id the service gives the answer; sending it back with the request
        /// adds the comment to the same answer.
        /// </summary>
        public async Task<string> SetPollCcxperience(ScoreRequestModel request, string baseUrl, string endpoint, string token)
        {
            using (ApiClient client = new ApiClient(baseUrl, this.NetworkDependency, _userPreferences, TlsClientHandler))
            {
                return await client.POSTAsyncExec<string>(endpoint, request, token, true);
            }
        }
    }
}
