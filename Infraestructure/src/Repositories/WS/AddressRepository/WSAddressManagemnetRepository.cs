/*
 * Wraps the address management endpoints of the cement portal's general service, plus one
 * geocoding call. The portal methods share one shape. Each fetches the cement token, opens a new
 * ApiClient on the portal base URL and issues a GET or POST under col/cement/general with that
 * token. It returns the ResponseDTO wrapper unchanged, so callers read its Data themselves.
 * Lookups such as zones and departments take no input. Searches and format validation post a
 * request DTO, and CreateAddress posts the new address. GetPosition differs: it calls the Google
 * Maps geocode endpoint from GlobalConfig, appends the API key to the query string and sends no
 * portal token.
 */
using Base.Infraestructure.Repositories.Data;
using Base.Infraestructure.Repositories.WS;
using Common.Base.Dependencies.Handlers;
using Common.Base.Dependencies.Mapper;
using Common.Base.Dependencies.Networking;
using Common.Base.Dependencies.Preferences;
using Constants.Base;
using Infraestructure.Base.DTO.Response;
using Infraestructure.Base.Networking;
using Infraestructure.Base.Repositories.Base.WS;
using Infraestructure.DTO.Request.AddressAutoManagement;
using Infraestructure.DTO.Response.AddressAutoManagement;
using Infraestructure.DTO.Response.AddressAutoManagement.CreateAddress;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Infraestructure.Repositories.WS.AddressRepository
{
    public class WSAddressManagemnetRepository : WsBaseRepository, IWSAddressManagemnetRepository
    {
        /// <summary>
        /// Only forwarded to each ApiClient constructor.
        /// </summary>
        private IUserPreferencesDependency _userPreferences;
        private ITokenRepository _infoTokenRepository;

        public WSAddressManagemnetRepository(INetworkDependency networkDependency,
                                            IMapperDependency mapperDependency,
                                            IUserPreferencesDependency userPreferences,
                                            ITokenRepository infoTokenRepository,
                                            ITlsClientHandler tlsClientHandler) :base(networkDependency,
                                                                                  mapperDependency,
                                                                                  tlsClientHandler
            )
        {
            _userPreferences = userPreferences;
            _infoTokenRepository = infoTokenRepository;
        }

        /// <summary>
        /// POSTs the new address and returns the service's ResponseDTO. Like the other portal calls
        /// here, it passes the token without a trailing bool argument.
        /// </summary>
        public async Task<ResponseDTO<AddressCreationResponseDTO>> CreateAddress(CreateAddressRequestDTO requestCreateAddressDTO)
        {
            var token = _infoTokenRepository.GetTokenCemento();

            // Stays null only if the awaited call yields null; exceptions from the client
            // propagate to the caller.
            ResponseDTO<AddressCreationResponseDTO> resp = null;

            using (ApiClient client = new ApiClient("https://api.cementportal.example/", NetworkDependency, _userPreferences, TlsClientHandler))
            {
                resp = await client.POSTAsync<ResponseDTO<AddressCreationResponseDTO>>("col/cement/general" + "//api/AddressAutoManagement/AddressCreation", requestCreateAddressDTO, token);
            }

            return resp;
        }

        /// <summary>
        /// Takes no parameters; the zone list comes from a plain GET that carries the token.
        /// </summary>
        public async Task<ResponseDTO<List<ZoneResponseDTO>>> GetAddreesZone()
        {
            var token = _infoTokenRepository.GetTokenCemento();

            ResponseDTO<List<ZoneResponseDTO>> resp = null;

            using (ApiClient client = new ApiClient("https://api.cementportal.example/", NetworkDependency, _userPreferences, TlsClientHandler))
            {
                resp = await client.GETAsync<ResponseDTO<List<ZoneResponseDTO>>>("col/cement/general" + "//api/AddressAutoManagement/GetAddreesZone", token);
            }

            return resp;
        }

        /// <summary>
        /// Same GET pattern as GetAddreesZone, returning the department list.
        /// </summary>
        public async Task<ResponseDTO<List<DepartmentResponseDTO>>> GetDepartamentAsync()
        {
            var token = _infoTokenRepository.GetTokenCemento();

            ResponseDTO<List<DepartmentResponseDTO>> resp = null;

            using (ApiClient client = new ApiClient("https://api.cementportal.example/", NetworkDependency, _userPreferences, TlsClientHandler))
            {
                resp = await client.GETAsync<ResponseDTO<List<DepartmentResponseDTO>>>("col/cement/general" + "//api/AddressAutoManagement/GetDepartment", token);
            }

            return resp;
        }

        /// <summary>
        /// Geocodes an address string through Google and returns the raw geocode response, not a
        /// ResponseDTO.
        /// </summary>
        public async Task<GeoCodeGoogleResponseDTO> GetPosition(string parameters)
        {
            GeoCodeGoogleResponseDTO geoCode = null;

            // Built as a query-string fragment starting with '&' so it can follow the address
            // parameter directly.
            var api_key = "&key=" + GlobalConfig.ApiKeyGoogleMaps;

            using (ApiClient client = new ApiClient(GlobalConfig.UrlApiGoogleMaps, NetworkDependency, _userPreferences, TlsClientHandler))
            {
                // The parameters string is concatenated as is after address=, so the caller must
                // pass text already escaped for a URL. The empty token with false matches the
                // unauthenticated alert call.
                geoCode = await client.GETAsync<GeoCodeGoogleResponseDTO>("maps/api/geocode/json?address=" + parameters + api_key, string.Empty, false);
            }

            return geoCode;
        }

        /// <summary>
        /// Posts the search request and returns the matching cities wrapped in ResponseDTO.
        /// </summary>
        public async Task<ResponseDTO<List<CitiesResponseDTO>>> SearchCities(RequestAddressAutoManagementRequestDTO resquestAddress)
        {
            var token = _infoTokenRepository.GetTokenCemento();

            ResponseDTO<List<CitiesResponseDTO>> resp = null;

            using (ApiClient client = new ApiClient("https://api.cementportal.example/", NetworkDependency, _userPreferences, TlsClientHandler))
            {
                resp = await client.POSTAsync<ResponseDTO<List<CitiesResponseDTO>>>("col/cement/general" + "//api/AddressAutoManagement/SearchCities", resquestAddress, token);
            }

            return resp;
        }

        /// <summary>
        /// Takes the same request type as SearchCities and posts it to SearchLocatios.
        /// </summary>
        public async Task<ResponseDTO<List<LocatiosResponseDTO>>> SearchLocatios(RequestAddressAutoManagementRequestDTO resquestAddress)
        {
            var token = _infoTokenRepository.GetTokenCemento();

            ResponseDTO<List<LocatiosResponseDTO>> resp = null;

            using (ApiClient client = new ApiClient("https://api.cementportal.example/", NetworkDependency, _userPreferences, TlsClientHandler))
            {
                resp = await client.POSTAsync<ResponseDTO<List<LocatiosResponseDTO>>>("col/cement/general" + "//api/AddressAutoManagement/SearchLocatios", resquestAddress, token);
            }

            return resp;
        }

        /// <summary>
        /// Posts an address for format validation; the result list comes back inside ResponseDTO.
        /// </summary>
        public async Task<ResponseDTO<List<AddressResponseDTO>>> ValidateAddressFormat(AddressRequestDTO resquestAddress)
        {
            var token = _infoTokenRepository.GetTokenCemento();

            ResponseDTO<List<AddressResponseDTO>> resp = null;

            using (ApiClient client = new ApiClient("https://api.cementportal.example/", NetworkDependency, _userPreferences, TlsClientHandler))
            {
                resp = await client.POSTAsync<ResponseDTO<List<AddressResponseDTO>>>("col/cement/general" + "//api/AddressAutoManagement/ValidateAddress", resquestAddress, token);
            }

            return resp;
        }
    }
}
