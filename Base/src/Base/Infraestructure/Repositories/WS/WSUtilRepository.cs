/*
 * Groups several small remote calls: a contact request, a current-version lookup, account
 * deletion, a holiday check and a streamed file download. Each method builds a fresh ApiClient or
 * PlainApiClient, awaits a single request inside a using block and returns the result. Every call
 * except the version lookup sends the Cemento token from ITokenRepository.
 */
using Base.Infraestructure.DTO.Request.Utils;
using Base.Infraestructure.Repositories.Data;
using Common.Base.Dependencies.Handlers;
using Common.Base.Dependencies.Mapper;
using Common.Base.Dependencies.Networking;
using Common.Base.Dependencies.Preferences;
using Common.Base.Enum.Util;
using Constants.Base;
using Infraestructure.Base.DTO.Response;
using Infraestructure.Base.DTO.User;
using Infraestructure.Base.Entities;
using Infraestructure.Base.Networking;
using Infraestructure.Base.Repositories.Base.WS;
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Base.Infraestructure.Repositories.WS
{
    public class WSUtilRepository : WsBaseRepository, IWSUtilRepository
    {
        private IUserPreferencesDependency _userPreferences;
        private ITokenRepository _infoTokenRepository;

        public WSUtilRepository(INetworkDependency networkDependency, IMapperDependency mapperDependency, IUserPreferencesDependency userPreferences, ITokenRepository infoTokenRepository, ITlsClientHandler tlsClientHandler) : base(networkDependency, mapperDependency, tlsClientHandler)
        {
            _userPreferences = userPreferences;
            _infoTokenRepository = infoTokenRepository;
        }
        public async Task<string> RequestContactAsync(RequestContactDTO requestContactDTO)
        {
            // The token is read before the client is created. An empty string is sent when no
            // Cemento token is stored.
            var tokenSsoByB2c = _infoTokenRepository.GetTokenCemento();
            Object reponse = new Object();
            using (var client = new ApiClient("https://api.clientportal.example/", NetworkDependency, _userPreferences, TlsClientHandler))
            {
                reponse = await client.POSTAsync<Object>("col/cement/general//Api/ContactUs/RequestContact", requestContactDTO, tokenSsoByB2c, true);
            }
            // A null response yields an empty string. Otherwise the result object's ToString is
            // returned, so the caller gets its text form rather than a typed result.
            if (reponse == null) return "";
            return reponse.ToString();
        }
        public async Task<string> FindCurrentVersionAsync(OSEnum OS)
        {
            // The enum member name goes into the os query parameter, so renaming an OSEnum member
            // changes the request.
            var apiEndpoint = $"col/shared/accounts//api/tools/FindCurrentVersion?packageName=com.example.appserviciocliente&os={OS.ToString()}";
            string version = null;
            // This call uses PlainApiClient and passes a null token, so no token is sent for the
            // version check.
            using (var client = new PlainApiClient("https://api.clientportal.example/", NetworkDependency, _userPreferences, TlsClientHandler))
            {
                version = await client.GETAsync<string>(apiEndpoint, null, false);
            }
            return version;
        }
        /// <summary>
        /// Elimina cuenta de una aplicacion
        /// </summary>
        public async Task<ResponseMultiTenantDTO<bool?>> DeleteAccountAsync(string password)
        {
            // tokenLogin is filled from GetTokenCemento, so the account call carries the Cemento
            // token.
            string tokenLogin = _infoTokenRepository.GetTokenCemento();


            // Only the password is placed in the request body.
            DeleteUserDTO deleteAccountDTO = new DeleteUserDTO()
            {
                PassWord = password,
            };


            using (var client = new PlainApiClient("https://api.clientportal.example/", NetworkDependency, _userPreferences, TlsClientHandler))
            {
                ResponseMultiTenantDTO<bool?> response = await client.POSTAsync<ResponseMultiTenantDTO<bool?>>("sha/login/b2c/api/Account/UserDisableAccount", deleteAccountDTO, tokenLogin, true);
                return response;
            }
        }

        /// <summary>
        /// Verify isHoliday if arg
        /// </summary>
        public async Task<bool> IsHoliday(DateTime datetime)
        {
            var tokenSsoByB2c = _infoTokenRepository.GetTokenCemento();
            bool reponse = false;
            // The date is sent as given, including its time part, in the request's date field.
            IsHolidayRequestDTO request = new IsHolidayRequestDTO()
            {
                date = datetime
            };
            using (var client = new ApiClient("https://api.clientportal.example/", NetworkDependency, _userPreferences, TlsClientHandler))
            {
                reponse = await client.POSTAsyncExec<bool>("col/cement/yourorders//Api/Orders/IsFestive", request, tokenSsoByB2c, true);
            }
            return reponse;
        }
        public async Task StartDownloadFile(string baseUrl, Action<HttpResponseMessage, CancellationToken> Download)
        {

            var tokenSsoByB2c = _infoTokenRepository.GetTokenCemento();

            // A new CancellationTokenSource is created per call. Its token goes to GETStreamAsync
            // together with the Download callback, which takes a response and a token.
            var cancelToken = new System.Threading.CancellationTokenSource();
            using (var client = new ApiClient("https://api.clientportal.example/", NetworkDependency, _userPreferences, TlsClientHandler))
            {
                await client.GETStreamAsync<string>(baseUrl, cancelToken.Token, tokenSsoByB2c, Download);
            }
        }
    }
}
