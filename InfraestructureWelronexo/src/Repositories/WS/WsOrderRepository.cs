using System.Collections.Generic;
using System.Threading.Tasks;
using Base.Infraestructure.Repositories.Data;
using Common.Base.Dependencies.Handlers;
using Common.Base.Dependencies.Mapper;
using Common.Base.Dependencies.Networking;
using Common.Base.Dependencies.Preferences;
using Infraestructure.Base.Repositories.Base.WS;
using Infraestructure.Cemento.Networking;
using Infraestructure.Welronexo.DTO.Order;

namespace Infraestructure.Welronexo.Repositories.WS
{
    /// <summary>
    /// Query and handling of Welronexo orders. Header codes 404, 455 and 456 come as
    /// WsControlledErrorException with the service's message (e.g. a blocked order).
    /// </summary>
    public class WsOrderRepository : WsBaseRepository, IWsOrderRepository
    {
        private const string BaseUrl = "https://api.orderportal.example/";
        private const string OrderPath = "col/welronexo/placeorders//api/Order/";

        private readonly IUserPreferencesDependency _userPreferences;
        private readonly ITokenRepository _infoTokenRepository;

        public WsOrderRepository(INetworkDependency networkDependency,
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

        public Task<List<OrderResponseDTO>> GetTodayOrders(OrderRequestDTO request) => Post<List<OrderResponseDTO>>("GetTodayOrders", request);

        public Task<List<OrderResponseDTO>> GetFutureOrders(OrderRequestDTO request) => Post<List<OrderResponseDTO>>("GetFutureOrders", request);

        public Task<List<OrderResponseDTO>> GetDeliveredOrders(OrderRequestDTO request) => Post<List<OrderResponseDTO>>("GetDeliveredOrders", request);

        public Task<bool> ValidatePayBomb(OrderCancelRequestDTO request) => Post<bool>("ValidatePayBomb", request);

        public async Task<List<OrderCancelCausesDTO>> GetOrderCancelCauses()
        {
            using (var client = new ApiClient(BaseUrl, NetworkDependency, _userPreferences, TlsClientHandler))
            {
                return await client.GETAsync<List<OrderCancelCausesDTO>>(OrderPath + "GetCancelCauses", _infoTokenRepository.GetTokenWelronexo(), true);
            }
        }

        public Task<OrderCancelResponseDTO> CancelOrder(OrderCancelRequestDTO request) => Post<OrderCancelResponseDTO>("CancelOrder", request);

        public Task<bool> ConfirmOrder(OrderConfirmRequestDTO request) => Post<bool>("ConfirmOrder", request);

        public Task<OrderDetailGpsResponseDTO> GetOrderDetailGps(OrderDetailGpsRequestDTO request) => Post<OrderDetailGpsResponseDTO>("GetOrderDetailGps", request);

        private async Task<T> Post<T>(string action, object request)
        {
            using (var client = new ApiClient(BaseUrl, NetworkDependency, _userPreferences, TlsClientHandler))
            {
                return await client.POSTAsyncExec<T>(OrderPath + action, request, _infoTokenRepository.GetTokenWelronexo(), true);
            }
        }
    }
}
