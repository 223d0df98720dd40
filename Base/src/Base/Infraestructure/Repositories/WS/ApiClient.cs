using System;
using System.Threading.Tasks;
using Common.Base.Dependencies.Handlers;
using Common.Base.Dependencies.Networking;
using Common.Base.Dependencies.Preferences;
using Common.Base.Exceptions;
using Infraestructure.Base.DTO.Response;
using Infraestructure.Base.Networking;
using Newtonsoft.Json;

namespace Base.Infraestructure.Repositories.WS
{
    /// <summary>
    /// PlainApiClient plus POSTAsyncExec, which unwraps the service's ResponseDTO envelope. GET and
    /// POST return the whole body, so callers that ask for ResponseDTO read Header and Data.
    /// </summary>
    public class ApiClient : PlainApiClient
    {
        private const string GeneralErrorMessage = "Al parecer hay inconvenientes con la comunicación. Por favor intenta más tarde.";

        public ApiClient(string baseUrl, INetworkDependency networkDependency, IUserPreferencesDependency userPreferences, ITlsClientHandler tlsClientHandler)
            : base(baseUrl, networkDependency, userPreferences, tlsClientHandler)
        {
        }

        /// <summary>
        /// Posts and returns Data when the header code is 200, storing the contingency state of the
        /// reply. Other codes become the exception the screens handle: 404, 455 and 456 the
        /// service's message, 421 a business rule, 422 a validation message, 500 a server error.
        /// </summary>
        public async Task<T> POSTAsyncExec<T>(string relativeUrl, object postData, string TOKEN, bool isRequiredAutentication = false)
        {
            var response = await POSTAsync<ResponseDTO<T>>(relativeUrl, postData, TOKEN, isRequiredAutentication);
            SetStoreContingency(response.Header);

            switch (response.Header.Code)
            {
                case 200:
                    return response.Data;
                case 404:
                case 455:
                case 456:
                    throw new WsControlledErrorException(response.Header.Message);
                case 421:
                    throw new BusinessRuleException(response.Header.Message);
                case 422:
                    throw new WSValidationMessageException(response.Header.Message);
                case 500:
                    throw new ServerErrorException(response.Header.Message, new Exception(JsonConvert.SerializeObject(response) + "--" + JsonConvert.SerializeObject(postData)));
                default:
                    if (string.IsNullOrEmpty(response.Header.Message))
                        throw new WSGeneralException(GeneralErrorMessage);
                    throw new WSErrorException(response.Header.Message);
            }
        }
    }
}
