using System.Collections.Generic;
using System.Threading.Tasks;
using Infraestructure.Welronexo.DTO.Order;

namespace Infraestructure.Welronexo.Repositories.WS
{
    public interface IWsOrderRepository
    {
        Task<List<OrderResponseDTO>> GetTodayOrders(OrderRequestDTO request);
        Task<List<OrderResponseDTO>> GetFutureOrders(OrderRequestDTO request);
        Task<List<OrderResponseDTO>> GetDeliveredOrders(OrderRequestDTO request);
        Task<bool> ValidatePayBomb(OrderCancelRequestDTO request);
        Task<List<OrderCancelCausesDTO>> GetOrderCancelCauses();
        Task<OrderCancelResponseDTO> CancelOrder(OrderCancelRequestDTO request);
        Task<bool> ConfirmOrder(OrderConfirmRequestDTO request);
        Task<OrderDetailGpsResponseDTO> GetOrderDetailGps(OrderDetailGpsRequestDTO request);
    }
}
