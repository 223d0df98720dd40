/*
 * Wraps the one HttpClient each instance sends JSON requests through. The constructor builds that
 * client from BaseUrl and an optional TLS handler, then adds default headers that ride on every
 * request: the application list, the stored user and roles, the selected Nit and a tenant key.
 * GETAsync, POSTAsync, DETELTEAsync and the Basic-auth variants check connectivity, may set
 * Authorization, send the request and pass the response to CastResponseAsync. CastResponseAsync
 * turns failure statuses into typed exceptions and deserializes the body, unzipping it first when
 * certain content headers are present. Headers live on DefaultRequestHeaders, so whatever one call
 * sets there stays for later calls on the same instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

using Base.Infraestructure.DTO.Application;

using Common.Base.Dependencies.Networking;
using Common.Base.Dependencies.Preferences;
using Common.Base.Exceptions;
using Constants.Base;
using Newtonsoft.Json;

namespace Infraestructure.Base.Networking
{
    // <summary>
    // Plain Api Client - Used for web connection
    // </summary>
    public class PlainApiClient : IDisposable
    {
        // Global variables
        private INetworkDependency _networkDependency;
        /// <summary>
        /// Created once in the constructor and shared by every call. Its DefaultRequestHeaders are
        /// changed by the request methods, SetHeader and SetUserAgent.
        /// </summary>
        private HttpClient _client;
        /// <summary>
        /// Read by CustomHeaders for the user headers and written by SetStoreContingency.
        /// </summary>
        private IUserPreferencesDependency _userPreferences;
        /// <summary>
        /// Optional. When non-null it supplies the HttpClientHandler in CreateClient; otherwise
        /// CreateClient builds a proxy-enabled default handler.
        /// </summary>
        private Common.Base.Dependencies.Handlers.ITlsClientHandler _tlsClientHandler;

        // <summary>
        // Gets or sets the base url for the api
        // </summary>
        public string BaseUrl { get; set; }

        #region Constructors
        /// <summary>
        /// Order matters here. BaseUrl and _tlsClientHandler must be set before CreateClient reads
        /// them, and _userPreferences must be set before CustomHeaders reads the stored values. A
        /// BaseUrl that is not an absolute URI makes construction throw.
        /// </summary>
        public PlainApiClient(string baseUrl, INetworkDependency networkDependency, IUserPreferencesDependency userPreferences, Common.Base.Dependencies.Handlers.ITlsClientHandler tlsClientHandler)
        {
            this.BaseUrl = baseUrl;
            _tlsClientHandler = tlsClientHandler;
            _client = this.CreateClient();

            this._networkDependency = networkDependency;
            this._userPreferences = userPreferences;
            // This replaces the NETWORK_TIMEOUT-based timeout that CreateClient set, so 6 minutes
            // 30 seconds is the timeout in effect.
            _client.Timeout = new TimeSpan(0, 6, 30); // 30 segundos mas de lo estimado por la compañia
            CustomHeaders();
        }

        /// <summary>
        /// Runs once, at construction, and preference values read here are never refreshed. A user
        /// who logs in after the client exists only gets UserId and Roles sent through SetHeader or
        /// a new client.
        /// </summary>
        private void CustomHeaders()
        {
            // Cabecera para el manejo de las aplicaciones y sus permisos

            var apps = new List<ApplicationRequestDTO>
            {
                new ApplicationRequestDTO { ApplicationIdentifier = "YOUR_GENERAL_APP_IDENTIFIER" },
               new ApplicationRequestDTO { ApplicationIdentifier = "YOUR_SECONDARY_APP_IDENTIFIER" }
            };

            var webAccess = new JsonSerializerSettings
            {
                DateFormatHandling = DateFormatHandling.MicrosoftDateFormat
            };

            var jsonApplications = JsonConvert.SerializeObject(apps, webAccess).ToString();

            // The value is a JSON array with one object per ApplicationRequestDTO in the list
            // above, built once for the life of the client.
            _client.DefaultRequestHeaders.Add("AppId", jsonApplications);

            // Cabecera para el manejo de roles por usuario

            var userId = _userPreferences.GetStoredStringValue(GlobalConfig.USER);

            // UserId and Roles are added only when a user id is stored; a missing or empty id
            // leaves both headers off.
            if (!string.IsNullOrEmpty(userId))
            {
                _client.DefaultRequestHeaders.Add("UserId", userId);
                _client.DefaultRequestHeaders.Add("Roles", _userPreferences.GetStoredStringValue(GlobalConfig.ROLES));
            }
            var nit = _userPreferences.GetStoredStringValue(GlobalConfig.CURRENT_NIT);
            // An empty stored Nit is passed as null rather than as an empty string.
            _client.DefaultRequestHeaders.Add("User-Access-Selected-Nit", string.IsNullOrEmpty(nit) ? null : nit);

            // Cabecera para el manejo de Multitenant
            _client.DefaultRequestHeaders.Add("HttpContextTenantKey", "2");
        }
        #endregion

        #region Methods
        /// <summary>
        /// Streams a download. With ResponseHeadersRead, GetAsync returns as soon as the headers
        /// arrive, and the Download callback reads the body from the open response. Unlike the
        /// typed methods, this one always sets the Bearer token, skips the connectivity check and
        /// does not dispose the response.
        /// </summary>
        public async Task GETStreamAsync<T>(string relativeUrl, CancellationToken cancelToken, string TOKEN, Action<HttpResponseMessage, CancellationToken> Download)
        {
            _client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", TOKEN);
            try
            {
                var response = await _client.GetAsync(relativeUrl, HttpCompletionOption.ResponseHeadersRead);
                // Only 200 counts as success, so a 204 or a 206 partial response also throws
                // WSGeneralException. Download runs synchronously before this method completes.
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    Download(response, cancelToken);
                }
                else
                {
                    throw new WSGeneralException("Al parecer hay inconvenientes con la comunicación.Por favor intenta más tarde.");
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        // <summary>
        // POSTs the Data to the url using JSON.
        // </summary>
        public virtual async Task<T> POSTAsync<T>(string relativeUrl, object postData, string TOKEN, bool useToken = false) where T : class, new()
        {
            /*
	     * In order to implement additional APIs, we need to detect if relativeURL it's not compliant with the current
	     * _client object.
	*/
            relativeUrl = this.ValidateAndGenerateAnEndpoint(relativeUrl);
            // ValidateAndGenerateAnEndpoint has already run above, so a full https address
            // bypasses BaseAddress while a relative path resolves against it. Without a
            // connection, NoInternetException is thrown before anything is serialized or sent.
            if (!this._networkDependency.IsConnected())
            {
                throw new NoInternetException();
            }

            // These are default Json.NET settings despite the variable name, so dates go out in
            // ISO 8601 form. POSTAsyncAuthBasic instead writes the Microsoft /Date(...)/ form.
            var microsoftDateFormatSettings = new JsonSerializerSettings();

            // A null postData is sent as the JSON string "" rather than as an empty body.
            var jsonString = JsonConvert.SerializeObject(postData ?? string.Empty, microsoftDateFormatSettings).ToString();

            var content = new StringContent(jsonString, Encoding.UTF8, "application/json");

            // The token is stored on the shared default headers. With useToken false, any
            // Authorization set by an earlier call is still sent.
            if (useToken)
            {
                this._client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", TOKEN);
            }

            HttpResponseMessage response;
            T result = default(T);

            try
            {
                response = await this._client.PostAsync(relativeUrl, content).ConfigureAwait(false);
                result = await this.CastResponseAsync<T>(response);
                // T is constrained to a class with a parameterless constructor, so a null result,
                // for example from a JSON null body, becomes a fresh empty T instead of reaching
                // the caller.
                if (EqualityComparer<T>.Default.Equals(result, default(T)))
                {
                    result = new T();
                }
            }
            catch (NoAuthException ex)
            {
                throw ex;
            }
            catch (HttpRequestException e)
            {
                // Only the host-resolution failure, recognised by its message text, becomes
                // InternetProblemException; any other HttpRequestException is rethrown.
                if (e != null
                    && e.Message.IndexOf("No such host is known") > -1
                    )
                {
                    throw new InternetProblemException("El estado actual de su conexión no permite continuar con el proceso.");
                }

                throw e;
            }
            catch (TaskCanceledException e)
            {
                // Timeouts and cancellations pass through unwrapped. So do 400 responses, which
                // CastResponseAsync raises as WsControlledErrorException and the next catch
                // rethrows.
                throw e;
            }
            catch (WsControlledErrorException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                // Everything else, including JSON deserialization errors and non-401/400 failures,
                // becomes WSErrorException. Its inner exception carries the request body that was
                // sent.
                throw new WSErrorException(e.Message, new Exception(jsonString.ToString()));
            }

            return result;
        }
        private string ValidateAndGenerateAnEndpoint(string endpoint)
        {
            /*
	     * This method detect if the $endPoint string has the domain URL detected "https" in the protocol.
	    */
            var needsChange = "https://";
            Regex rgx = new Regex(needsChange);

            if (!rgx.IsMatch(endpoint))
                return endpoint;

            var parts = rgx.Replace(endpoint, "").Split('/');
            // After validate the string given we build the full address on the $endpoint domain, leaving the client's base address as it is

            var currentCompleteDomain = needsChange + parts[0];
            var endpointBaseAddress = new Uri(currentCompleteDomain + "/");

            // Return the remaining url for the service, resolved against that domain.

            return new Uri(endpointBaseAddress, string.Join("/", parts.Skip(1))).ToString();
        }

        /// <summary>
        /// Same flow as POSTAsync but without endpoint rewriting or the empty-T fallback; T is
        /// unconstrained, so a null deserialization result is returned as null. There is no
        /// WsControlledErrorException catch, so a 400 reaches the caller as WSErrorException
        /// carrying the cleaned body text as its message.
        /// </summary>
        public virtual async Task<T> POSTAsyncAuthBasic<T>(string relativeUrl, object postData, string user, string password, bool useAuthBasic = false)
        {
            if (!this._networkDependency.IsConnected())
            {
                throw new NoInternetException();
            }

            var microsoftDateFormatSettings = new JsonSerializerSettings
            {
                DateFormatHandling = DateFormatHandling.MicrosoftDateFormat,
            };

            var content = new StringContent(JsonConvert.SerializeObject(postData ?? string.Empty, microsoftDateFormatSettings).ToString(), Encoding.UTF8, "application/json");

            HttpResponseMessage response;
            T result;

            if (useAuthBasic)
            {
                // Basic credentials are "user:password" encoded as UTF-8 and then Base64, so "a:b"
                // becomes "YTpi". Like the Bearer token, they persist on the default headers for
                // later calls.
                var tokenBasic = this.ConvertTo64(user + ":" + password);
                this._client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Basic", tokenBasic); // formato Authorization: Basic tokenBasic
            }

            result = default(T);

            try
            {
                response = await this._client.PostAsync(relativeUrl, content).ConfigureAwait(false);
                result = await this.CastResponseAsync<T>(response);
            }
            catch (NoAuthException ex)
            {
                throw ex;
            }
            catch (HttpRequestException e)
            {
                if (e != null && e.Message.IndexOf("No such host is known") > -1)
                {
                    throw new InternetProblemException("El estado actual de su conexión no permite continuar con el proceso.");
                }

                throw e;
            }
            catch (TaskCanceledException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                // Unlike POSTAsync, the request body is not attached to the wrapped exception.
                throw new WSErrorException(e.Message);
            }

            return result;
        }

        /// <summary>
        /// GET counterpart of POSTAsyncAuthBasic. With no TaskCanceledException catch, a timeout or
        /// cancellation surfaces as WSErrorException carrying the original message.
        /// </summary>
        public virtual async Task<T> GETAsyncAuthBasic<T>(string relativeUrl, string user, string password, bool useAuthBasic = false)
        {
            if (!this._networkDependency.IsConnected())
            {
                throw new NoInternetException();
            }
            HttpResponseMessage response;
            T result;
            if (useAuthBasic)
            {
                var tokenBasic = this.ConvertTo64(user + ":" + password);
                this._client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Basic", tokenBasic); // formato Authorization: Basic tokenBasic
            }
            result = default(T);
            try
            {
                response = await this._client.GetAsync(relativeUrl);
                result = await this.CastResponseAsync<T>(response);
            }
            catch (NoAuthException ex)
            {
                // A 401 is rethrown as a new NoAuthException that keeps only the message.
                throw new NoAuthException(ex.Message);
            }
            catch (HttpRequestException e)
            {
                if (e != null && e.Message.IndexOf("No such host is known") > -1)
                {
                    throw new InternetProblemException("El estado actual de su conexión no permite continuar con el proceso.");
                }
                throw e;
            }
            catch (Exception e)
            {
                throw new WSErrorException(e.Message);
            }
            return result;
        }


        // <summary>
        // GETs the Data from the url using JSON.
        // </summary>
        public virtual async Task<T> GETAsync<T>(string relativeUrl, string TOKEN, bool useToken = false)
        {
            // Returns whatever CastResponseAsync deserializes, which may be null. Timeouts and 400
            // responses are not caught separately, so both arrive as WSErrorException.
            if (!this._networkDependency.IsConnected())
            {
                throw new NoInternetException();
            }

            if (useToken)
            {
                this._client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", TOKEN);
            }

            HttpResponseMessage response;
            T result;

            try
            {
                response = await this._client.GetAsync(relativeUrl);
                result = await this.CastResponseAsync<T>(response);
            }
            catch (NoAuthException ex)
            {
                throw new NoAuthException(ex.Message);
            }
            catch (HttpRequestException e)
            {
                if (e != null && e.Message.IndexOf("No such host is known") > -1)
                {
                    throw new InternetProblemException("El estado actual de su conexión no permite continuar con el proceso.");
                }

                throw e;
            }
            catch (Exception e)
            {
                throw new WSErrorException(e.Message);
            }

            return result;
        }

        /// <summary>
        /// DELETE through the Bearer flow. Like POSTAsync it replaces a null result with new T(),
        /// but it does no endpoint rewriting, and timeouts and 400 responses end up as
        /// WSErrorException.
        /// </summary>
        public virtual async Task<T> DETELTEAsync<T>(string relativeUrl, string TOKEN, bool useToken = false) where T : class, new()
        {
            if (!this._networkDependency.IsConnected())
            {
                throw new NoInternetException();
            }

            if (useToken)
            {
                this._client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", TOKEN);
            }

            HttpResponseMessage response;
            T result;

            result = default(T);

            try
            {
                response = await this._client.DeleteAsync(relativeUrl);
                result = await this.CastResponseAsync<T>(response);

                if (EqualityComparer<T>.Default.Equals(result, default(T)))
                {
                    result = new T();
                }
            }
            catch (NoAuthException ex)
            {
                throw new NoAuthException(ex.Message);
            }
            catch (HttpRequestException e)
            {
                if (e != null && e.Message.IndexOf("No such host is known") > -1)
                {
                    throw new InternetProblemException("El estado actual de su conexión no permite continuar con el proceso.");
                }

                throw e;
            }
            catch (Exception e)
            {
                throw new WSErrorException(e.Message);
            }

            return result;
        }

        /// <summary>
        /// Bypasses CastResponseAsync and returns the raw HttpResponseMessage, so no status is
        /// checked here; the caller must inspect and dispose the response.
        /// </summary>
        public async Task<HttpResponseMessage> POSTDataParty(string relativeUrl, object postData)
        {
            if (!this._networkDependency.IsConnected())
            {
                throw new NoInternetException();
            }

            // Property names are camel-cased and dates written in ISO form. This contract resolver
            // camel-cases dictionary keys too, such as those of a Dictionary<string,string>
            // member.
            var microsoftDateFormatSettings = new JsonSerializerSettings
            {
                DateFormatHandling = DateFormatHandling.IsoDateFormat,
                ContractResolver = new Newtonsoft.Json.Serialization.CamelCasePropertyNamesContractResolver()
            };

            var jsonString = JsonConvert.SerializeObject(postData ?? string.Empty, microsoftDateFormatSettings).ToString();

            var content = new StringContent(jsonString, Encoding.UTF8, "application/json");

            HttpResponseMessage response;

            try
            {
                response = await this._client.PostAsync(relativeUrl, content).ConfigureAwait(false);
            }
            catch (HttpRequestException e)
            {
                if (e != null && e.Message.IndexOf("No such host is known") > -1)
                {
                    throw new InternetProblemException("El estado actual de su conexión no permite continuar con el proceso.");
                }

                throw e;
            }
            catch (TaskCanceledException e)
            {
                throw e;
            }
            catch (WsControlledErrorException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                throw new WSErrorException(e.Message, new Exception(jsonString.ToString()));
            }

            return response;
        }

        // <summary>
        // Sets the HTTP User Agent
        // </summary>
        // <param name="productName">Product name.</param>
        // <param name="productVersion">Product version</param>
        public void SetUserAgent(string productName, string productVersion)
        {
            // Each call appends another product token rather than replacing earlier ones.
            if (this._client != null)
            {
                this._client.DefaultRequestHeaders
                            .UserAgent
                            .Add(new System.Net.Http.Headers.ProductInfoHeaderValue(productName, productVersion));
            }
        }

        // <summary>
        // Sets the HTTP Headers
        // </summary>
        // <param name="key">Header key</param>
        // <param name="value">Header value</param>
        public void SetHeader(string key, string value)
        {
            // Removing first makes SetHeader replace an existing value, including those
            // CustomHeaders added, instead of adding a second value to the same header.
            this._client.DefaultRequestHeaders.Remove(key);
            this._client.DefaultRequestHeaders.Add(key, value);
        }
        #endregion
        #region Privates
        // <summary>
        // Encodes the specified credentials in Base64.
        // </summary>
        // <param name="Credentials">Credentials to encode.</param>
        private string ConvertTo64(string Credentials)
        {
            byte[] data = System.Text.Encoding.UTF8.GetBytes(Credentials);
            return System.Convert.ToBase64String(data);
        }

        // <summary>
        // Cast the specified json content to an object.
        // </summary>
        // <param name="response">Http response to cast.</param>
        // <typeparam name="T">Type of the target object.</typeparam>
        private async Task<T> CastResponseAsync<T>(HttpResponseMessage response)
        {
            // Handles responses for the typed methods. The status code is checked first; the body
            // is then read as text, gunzipped when flagged, and deserialized into T.
            var microsoftDateFormatSettings = new JsonSerializerSettings
            {
                DateFormatHandling = DateFormatHandling.MicrosoftDateFormat
            };

            // Only 401 and 400 get specific exceptions. Any other failure status, such as 404 or
            // 500, throws a bare WSErrorException without the body.
            if (!response.IsSuccessStatusCode)
            {
                if (response.StatusCode == HttpStatusCode.Unauthorized)
                {
                    throw new NoAuthException();
                }
                else if (response.StatusCode == HttpStatusCode.BadRequest)
                {
                    // Strips square brackets, double and single quotes, and each pair of
                    // consecutive newlines, so a body of ["Invalid data"] becomes the message
                    // Invalid data. The body is read by blocking on .Result.
                    Regex rgx = new Regex("[[\\]\"'']|[\n]{2}");
                    throw new WsControlledErrorException(rgx.Replace(response.Content.ReadAsStringAsync().Result, ""));
                }
                throw new WSErrorException();
            }

            string jsonString;
            // Either header is taken to mean a gzip body. Content that is not gzip makes
            // GZipStream throw, and the callers' catch-all wraps that as WSErrorException.
            if (response.Content.Headers.Contains("Content-Encoding") || response.Content.Headers.Contains("Content-Disposition"))
            {
                var stream = await response.Content.ReadAsStreamAsync(); // get http response as stream
                jsonString = DecompressJson(stream); // get decompressed json string
            }
            else
            {
                var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                jsonString = content;
            }

            // Deserialization runs on a thread-pool thread; a JSON null body yields default(T).
            return await Task.Run(() =>
            {
                return JsonConvert.DeserializeObject<T>(jsonString, microsoftDateFormatSettings);
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Decompresses the whole stream into memory and decodes it as UTF-8. Disposing the
        /// GZipStream also disposes compressedJson.
        /// </summary>
        public static string DecompressJson(System.IO.Stream compressedJson)
        {
            using(System.IO.MemoryStream decompressedStream = new MemoryStream())
            {
                using (GZipStream decompressionStream = new GZipStream(compressedJson, CompressionMode.Decompress))
                {
                    decompressionStream.CopyTo(decompressedStream);
                }
                return Encoding.UTF8.GetString(decompressedStream.ToArray());
            }
        }

        public delegate System.IO.Stream GetFile(string path);

        /// <summary>
        /// Builds the only HttpClient this instance uses. It reads BaseUrl, _tlsClientHandler and
        /// GlobalConfig, so those must be ready before the constructor calls it.
        /// </summary>
        private HttpClient CreateClient()
        {
           
            HttpClientHandler handler;
            // Without a TLS handler, requests go through a default handler routed via the system
            // default proxy.
            if (_tlsClientHandler != null)
            {
                handler = _tlsClientHandler.GetHttpClientHandler();
            }
            else
            {
                handler = new HttpClientHandler
                {
                    UseProxy = true,
                    Proxy = WebRequest.DefaultWebProxy
                };
            }

            // new Uri throws when BaseUrl is null or not an absolute URI.
            var uri = new Uri(BaseUrl);
            // Passing false means disposing the client leaves the handler undisposed, so a handler
            // supplied by ITlsClientHandler can be reused.
            // When GlobalConfig.UrlApiBase is set, every request goes to that address instead.
            HttpMessageHandler messageHandler = string.IsNullOrEmpty(GlobalConfig.UrlApiBase) ? (HttpMessageHandler)handler : new ApiBaseAddressHandler(handler);
            // The choice of ApiBaseAddressHandler is made once, here. A client built while
            // UrlApiBase was empty is never wrapped later, while a wrapped client follows later
            // changes to UrlApiBase. The Timeout set here is later replaced by the constructor.
            var client = new HttpClient(messageHandler, false)
            {
                BaseAddress = uri,
                Timeout = TimeSpan.FromMinutes(GlobalConfig.NETWORK_TIMEOUT),
            };
            // Accept is cleared, so no Accept header is sent unless one is added later.
            client.DefaultRequestHeaders.Accept.Clear();

            return client;
        }

        /// <summary>
        /// Replaces the scheme, host and port of each request with those of GlobalConfig.UrlApiBase,
        /// keeping its path and query.
        /// </summary>
        private class ApiBaseAddressHandler : DelegatingHandler
        {
            public ApiBaseAddressHandler(HttpMessageHandler innerHandler) : base(innerHandler)
            {
            }

            /// <summary>
            /// Reads UrlApiBase on every send, so it must still hold an absolute URI at that
            /// moment. Only scheme, host and port are copied, and any path in UrlApiBase is
            /// ignored. Example: a request with scheme https, host a and path /v1/x?q=1, with
            /// UrlApiBase set to scheme http, host b and port 8080, goes to http on b:8080 with the
            /// same /v1/x?q=1.
            /// </summary>
            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                var apiBase = new Uri(GlobalConfig.UrlApiBase);
                request.RequestUri = new UriBuilder(request.RequestUri) { Scheme = apiBase.Scheme, Host = apiBase.Host, Port = apiBase.Port }.Uri;
                return base.SendAsync(request, cancellationToken);
            }
        }

        /// <summary>
        /// Persists the header's contingency state: the flag is true only for
        /// ContingencyStateEnum.ON, and a null message is stored as an empty string. A null
        /// response throws NullReferenceException.
        /// </summary>
        protected void SetStoreContingency(Infraestructure.Base.DTO.Response.ResponseHeaderDTO response)
        {
            _userPreferences.StoreBoolValue(Constants.Base.GlobalConfig.Contingency, response.ContingencyStatus == Common.Enum.ContingencyStateEnum.ON);
            _userPreferences.StoreStringValue(Constants.Base.GlobalConfig.ContingencyMsg, response.ContingencyMessage ?? string.Empty);
        }
        #endregion

        /// <summary>
        /// The client is not recreated, so request methods called after Dispose throw
        /// ObjectDisposedException.
        /// </summary>
        public void Dispose()
        {
            this._client.Dispose();
        }
    }
}
