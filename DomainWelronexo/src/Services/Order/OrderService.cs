using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using Common.Base.Dependencies.Mapper;
using Domain.Welronexo.Models.Order;
using Domain.Welronexo.Models.Order.Consult;
using Infraestructure.Welronexo.DTO.Order;
using Infraestructure.Welronexo.Repositories.WS;

namespace Domain.Welronexo.Services.Order
{
    /// <summary>
    /// Welronexo orders: the query (today, future and delivered), cancelling, confirming and the
    /// mixer's location. The service's refusals (e.g. a blocked order) come as
    /// WsControlledErrorException from the repository.
    /// </summary>
    public class OrderService : IOrderService
    {
        private readonly IWsOrderRepository _wsOrderRepository;
        private readonly IMapper _mapper;

        public OrderService(IWsOrderRepository wsOrderRepository, IMapperDependency mapperDependency)
        {
            _wsOrderRepository = wsOrderRepository;
            _mapper = mapperDependency.GetMapper();
        }

        /// <summary>
        /// Cancel causes loaded by the last call to GetOrderCancelCauses.
        /// </summary>
        public IEnumerable<OrderCancelCausesModel> OrderCancelCauses { get; private set; } = Enumerable.Empty<OrderCancelCausesModel>();

        public async Task<List<OrderModel>> GetTodayOrders(OrderFilterModel request)
        {
            return ToModels(await _wsOrderRepository.GetTodayOrders(_mapper.Map<OrderRequestDTO>(request)));
        }

        public async Task<List<OrderModel>> GetFutureOrders(OrderFilterModel request)
        {
            return ToModels(await _wsOrderRepository.GetFutureOrders(_mapper.Map<OrderRequestDTO>(request)));
        }

        public async Task<List<OrderModel>> GetDeliveredOrders(OrderFilterModel request)
        {
            return ToModels(await _wsOrderRepository.GetDeliveredOrders(_mapper.Map<OrderRequestDTO>(request)));
        }

        /// <summary>
        /// Asks the service whether the order can be cancelled without a pump service charge; if
        /// not, the service answers with its message and the exception is thrown.
        /// </summary>
        public async Task ValidatePayBomb(OrderModel order)
        {
            await _wsOrderRepository.ValidatePayBomb(CancelRequest(order));
        }

        public async Task GetOrderCancelCauses()
        {
            var causes = await _wsOrderRepository.GetOrderCancelCauses();
            OrderCancelCauses = _mapper.Map<List<OrderCancelCausesModel>>(causes) ?? new List<OrderCancelCausesModel>();
        }

        public async Task CancelOrder(string comments, OrderCancelCausesModel cause, OrderModel order)
        {
            var request = CancelRequest(order);
            request.CauseCode = cause?.Code;
            request.CauseDescription = cause?.Description;
            request.Comments = comments;

            await _wsOrderRepository.CancelOrder(request);
        }

        public async Task ConfirmOrder(string comments, OrderModel order)
        {
            await _wsOrderRepository.ConfirmOrder(new OrderConfirmRequestDTO
            {
                OrderNumber = order.Header.OrderNumber,
                JobCode = order.Header.ProjectCode,
                ClientCode = order.Header.ClientCode,
                Comments = comments
            });
        }

        public async Task<OrderDetailGpsResponseModel> GetOrderDetailGps(OrderDetailGpsRequestModel request)
        {
            var response = await _wsOrderRepository.GetOrderDetailGps(_mapper.Map<OrderDetailGpsRequestDTO>(request));
            return _mapper.Map<OrderDetailGpsResponseModel>(response);
        }

        private List<OrderModel> ToModels(List<OrderResponseDTO> orders)
        {
            return _mapper.Map<List<OrderModel>>(orders) ?? new List<OrderModel>();
        }

        private static OrderCancelRequestDTO CancelRequest(OrderModel order)
        {
            return new OrderCancelRequestDTO
            {
                OrderNumber = order.Header.OrderNumber,
                JobCode = order.Header.ProjectCode,
                ClientCode = order.Header.ClientCode
            };
        }
    }
}
