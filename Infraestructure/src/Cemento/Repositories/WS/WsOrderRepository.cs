/*
 * Wraps the order calls of the cement back end. They cover quoting promise dates and prices,
 * modifying, cancelling, listing and placing orders, referral orders, GPS frames, holidays,
 * minimum-size checks, promise origin, vehicle grouping and payment conditions. Each method reads
 * a token from the token repository when it runs, creates a new client over the shared network,
 * preferences and TLS dependencies, awaits one POST or GET, and returns the deserialized result
 * unchanged; the using block disposes the client afterwards. The class keeps no state between
 * calls besides its injected dependencies, so the methods can run in any order. GetRutesGoogleMaps
 * is the one exception: it uses a PlainApiClient and sends no token.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Base.Infraestructure.Repositories.Data;
using Common.Base.Dependencies.Handlers;
using Common.Base.Dependencies.Mapper;
using Common.Base.Dependencies.Networking;
using Common.Base.Dependencies.Preferences;
using Constants.Base;
using Infraestructure.Base.DTO.Response;
using Infraestructure.Base.Networking;
using Infraestructure.Base.Repositories.Base.WS;
using Infraestructure.Cemento.DTO;
using Infraestructure.Cemento.DTO.Request;
using Infraestructure.Cemento.DTO.Request.OrderDetail;
using Infraestructure.Cemento.DTO.Response;
using Infraestructure.Cemento.DTO.Response.OrderDetail;
using Infraestructure.Cemento.Entities;
using Infraestructure.Cemento.Networking;
using Infraestructure.Cemento.Repositories.WS;
using Infraestructure.DTO.Request;
using Infraestructure.DTO.Request.MinimumOrder.PromiseOrigin;
using Infraestructure.DTO.Request.MinimumOrder.VehicleGrouping;
using Infraestructure.DTO.Request.OrderDetail;
using Infraestructure.DTO.Response;
using Infraestructure.DTO.Response.GetOrder;
using Infraestructure.DTO.Response.MinimumOrder.PromiseOrigin;
using Infraestructure.DTO.Response.MinimumOrder.VehicleGrouping;
using Infraestructure.DTO.Response.OrderDetail;
using Infraestructure.DTO.Tracking;

namespace Infraestructure.Cemento.Repositories.WS
{
    /// <summary>
    /// NetworkDependency and TlsClientHandler come from WsBaseRepository through the constructor's
    /// base call, and every method below passes both into the client it creates.
    /// </summary>
    public class WsOrderRepository : WsBaseRepository, IWsOrderRepository
    {
        /// <summary>
        /// Never read here; it is only handed to each ApiClient or PlainApiClient so the client can
        /// use the user's stored preferences.
        /// </summary>
        private IUserPreferencesDependency _userPreferences;
        /// <summary>
        /// Queried on every call rather than cached in a field, so a token replaced between calls
        /// is used by the next request.
        /// </summary>
        private ITokenRepository _infoTokenRepository;

        public WsOrderRepository(INetworkDependency networkDependency,
                IMapperDependency mapperDependency,
                IUserPreferencesDependency userPreferences,
                ITokenRepository infoTokenRepository,
                ITlsClientHandler tlsClientHandler)
            : base(networkDependency, mapperDependency, tlsClientHandler)
        {
            _userPreferences = userPreferences;
            _infoTokenRepository = infoTokenRepository;
        }

        public async Task<PromiseAndPricesResponseDTO> GetPromiseAndPricesAsync(PromiseAndPricesRequestDTO request)
        {
            // The token is fetched before the client exists; GetHoliday reads a different token
            // and GetRutesGoogleMaps reads none.
            var token = _infoTokenRepository.GetTokenCemento();
            PromiseAndPricesResponseDTO response = null;

            using (ApiClient client = new ApiClient("https://api.orderportal.example/", NetworkDependency, _userPreferences, TlsClientHandler))
            {
                response = await client.POSTAsyncExec<PromiseAndPricesResponseDTO>("col/cement/general//api/CancelModifyOrder/GetPromiseAndPricesToOrder", request, token, true);
            }

            return response;
        }

        /// <summary>
        /// The request parameter is the type that GetPromiseAndPricesAsync returns, so a
        /// modification is sent as a promise-and-prices result rather than a separate request
        /// object.
        /// </summary>
        public async Task<ModifyOrderResponseDTO> ModifyOrderAsync(PromiseAndPricesResponseDTO request)
        {
            var token = _infoTokenRepository.GetTokenCemento();
            ModifyOrderResponseDTO response = null;

            using (ApiClient client = new ApiClient("https://api.orderportal.example/", NetworkDependency, _userPreferences, TlsClientHandler))
            {
                response = await client.POSTAsyncExec<ModifyOrderResponseDTO>("col/cement/general//api/Orders/ModifyOrderCE", request, token, true);
            }

            return response;
        }

        /// <summary>
        /// Cancelling reuses ModifyOrderResponseDTO as its result, so callers can handle modify and
        /// cancel outcomes with the same shape.
        /// </summary>
        public async Task<ModifyOrderResponseDTO> CancelOrderAsync(CancelOrderRequestDTO request)
        {
            var token = _infoTokenRepository.GetTokenCemento();
            ModifyOrderResponseDTO response = null;

            using (ApiClient client = new ApiClient("https://api.orderportal.example/", NetworkDependency, _userPreferences, TlsClientHandler))
            {
                response = await client.POSTAsyncExec<ModifyOrderResponseDTO>("col/cement/general//api/CancelModifyOrder/CancelOrder", request, token, true);
            }

            return response;
        }

        public async Task<List<InfoOrderResponseDTO>> GetInfoOrdersAsync(GetInfoOrderRequestDTO request)
        {
            var token = _infoTokenRepository.GetTokenCemento();
            List<InfoOrderResponseDTO> response = null;

            using (ApiClient client = new ApiClient("https://api.orderportal.example/", NetworkDependency, _userPreferences, TlsClientHandler))
            {
                // Unlike the quote, modify and cancel calls, this one targets the yourorders
                // service path instead of general, and it returns a list.
                response = await client.POSTAsyncExec<List<InfoOrderResponseDTO>>("col/cement/yourorders//api/MobileOrders/GetInfoOrders", request, token, true);
            }

            return response;
        }

        public async Task<List<GetOrderDetailResponseDTO>> GetOrderDetailAsync(GetGetOrderDetailRequestDTO requestModel)
        {
            string token = _infoTokenRepository.GetTokenCemento();
            List<GetOrderDetailResponseDTO> response = null;
            // The leading slash joins the "col/cement/yourorders/" prefix to form a path with the
            // same double-slash shape as the other calls. For example, Nit 900, OrderNumber 12 and
            // ClientCode 7 give the query "?nit=900&orderNumber=12&clientCode=7". The values go in
            // through their string form, with nothing added.
            var endPoint = $"/api/Orders/v0/GetOrders?nit={requestModel.Nit}&orderNumber={requestModel.OrderNumber}&clientCode={requestModel.ClientCode}";
            using (ApiClient client = new ApiClient("https://api.orderportal.example/", NetworkDependency, _userPreferences, TlsClientHandler))
            {
                // One of two GET calls in this class; the whole request travels in the query
                // string, so no body is sent.
                response = await client.GETAsync<List<GetOrderDetailResponseDTO>>("col/cement/yourorders/" + endPoint, token, true);
            }

            return response;
        }

        public async Task<ResponseDTO<GetReferalResponseDTO>> GetReferalOrder(GetReferalRequestDTO requestModel)
        {
            var token = _infoTokenRepository.GetTokenCemento();
            ResponseDTO<GetReferalResponseDTO> response = null;

            using (ApiClient client = new ApiClient("https://api.orderportal.example/", NetworkDependency, _userPreferences, TlsClientHandler))
            {
                response = await client.POSTAsyncExec<ResponseDTO<GetReferalResponseDTO>>("col/cement/yourorders//api/Orders/getReferralOrder", requestModel, token, true);
            }

            return response;
        }

        public async Task<ConsultGPSContract> GetOrderDetailGpsAsync(ConsultTramaRequestDTO request)
        {
            var token = _infoTokenRepository.GetTokenCemento();
            ConsultGPSContract response = null;

            using (ApiClient client = new ApiClient("https://api.orderportal.example/", NetworkDependency, _userPreferences, TlsClientHandler))
            {
                response = await client.POSTAsyncExec<ConsultGPSContract>("col/cement/general//api/Orders/ConsultTramas", request, token, true);
            }

            return response;
        }


        /// <summary>
        /// The caller builds the whole relative URL, including its query, and this method appends
        /// nothing to GlobalConfig.UrlApiGoogleMaps.
        /// </summary>
        public async Task<GoogleGeoCodeResponse> GetRutesGoogleMaps(string relativeUrl)
        {
            GoogleGeoCodeResponse response = null;

            using (PlainApiClient client = new PlainApiClient(GlobalConfig.UrlApiGoogleMaps, NetworkDependency, _userPreferences, TlsClientHandler))
            {
                // It passes an empty token and a false flag, where every other call passes a token
                // and true, because this request goes to the external maps service.
                response = await client.GETAsync<GoogleGeoCodeResponse>(relativeUrl, string.Empty, false);
            }

            return response;
        }

        /// <summary>
        /// Posts the order as built by the caller and returns the service's AddOrderResponseDTO.
        /// </summary>
        public async Task<AddOrderResponseDTO> InserOrderAsync(AddOrderRequestDTO orderDTO)
        {
            var token = _infoTokenRepository.GetTokenCemento();
            AddOrderResponseDTO response = null;

            using (ApiClient client = new ApiClient("https://api.orderportal.example/", NetworkDependency, _userPreferences, TlsClientHandler))
            {
                response = await client.POSTAsyncExec<AddOrderResponseDTO>("col/cement/placeorders//api/Order/v0/AddOrder", orderDTO, token, true);
            }

            return response;
        }

        /// <summary>
        /// Takes the same AddOrderRequestDTO as InserOrderAsync, so a caller can check one built
        /// order here and then submit it.
        /// </summary>
        public async Task<bool> ValidateIfShowsAgendaButton(AddOrderRequestDTO orderDTO)
        {
            var token = _infoTokenRepository.GetTokenCemento();
            bool result = false;

            using (ApiClient client = new ApiClient("https://api.orderportal.example/", NetworkDependency, _userPreferences, TlsClientHandler))
            {
                // POSTAsyncBool reads the reply directly as a bool, and its result replaces the
                // false initial value.
                result = await client.POSTAsyncBool("col/cement/general//Api/Orders/ValidateIfShowsAgendaButton", orderDTO, token, true);
            }

            return result;
        }


        /// <summary>
        /// This is the only method here that reads GetTokenWelronexo instead of GetTokenCemento,
        /// although it calls a cement placeorders path.
        /// </summary>
        public async Task<List<HolidaysDTO>> GetHoliday()
        {
            var token = _infoTokenRepository.GetTokenWelronexo();

            List<HolidaysDTO> response;

            using (ApiClient client = new ApiClient("https://api.orderportal.example/", NetworkDependency, _userPreferences, TlsClientHandler))
            {
                response = await client.GETAsync<List<HolidaysDTO>>("col/cement/placeorders//api/Order/GetHolidays", token, true);
            }

            return response;
        }

        /// <summary>
        /// Unlike the other cement calls, both the base address and the endpoint come from the
        /// caller. The POST carries a null body and the reply is read as a bool.
        /// </summary>
        public async Task<bool> GetMinSizeActive(string endPointMinSizeActive, string baseUrl)
        {
            var token = _infoTokenRepository.GetTokenCemento();
            // Returning from inside the using block still disposes the client, but only after the
            // awaited call completes.
            using (ApiClient client = new ApiClient(baseUrl, NetworkDependency, _userPreferences, TlsClientHandler))
            {
                return await client.POSTAsyncExec<bool>(endPointMinSizeActive, null, token, true);
            }
        }

        public async Task<PromiseOriginResponseDTO> GetPromiseOrigin(PromiseOriginRequestDTO requestDTO)
        {
            var token = _infoTokenRepository.GetTokenCemento();
            // The last three methods return straight from the using block with no local variable;
            // the result is the same as with the assign-then-return form used above.
            using (ApiClient client = new ApiClient("https://api.orderportal.example/", NetworkDependency, _userPreferences, TlsClientHandler))
            {
                return await client.POSTAsyncExec<PromiseOriginResponseDTO>("col/cement/placeorders//api/Products/GetOrigenPromesa", requestDTO, token, true);
            }
        }

        public async Task<List<VehicleGroupingResponseDTO>> GetVehicleGrouping(VehicleGroupingRequestDTO requestDTO)
        {
            var token = _infoTokenRepository.GetTokenCemento();
            using (ApiClient client = new ApiClient("https://api.orderportal.example/", NetworkDependency, _userPreferences, TlsClientHandler))
            {
                return await client.POSTAsyncExec<List<VehicleGroupingResponseDTO>>("col/cement/general//api/Orders/VehicleGrouping", requestDTO, token, true);
            }
        }

        public async Task<List<PayConditionDTO>> GetPayConditionsAsync()
        {
            var token = _infoTokenRepository.GetTokenCemento();
            using (ApiClient client = new ApiClient("https://api.orderportal.example/", NetworkDependency, _userPreferences, TlsClientHandler))
            {
                // Sends string.Empty as the body where GetMinSizeActive sends null; what reaches
                // the server in each case depends on how ApiClient serializes them.
                return await client.POSTAsyncExec<List<PayConditionDTO>>("col/cement/placeorders//api/AccountInfo/PayConditions", string.Empty, token, true);
            }
        }
    }
}
