using System.Collections.Generic;
using System.Threading.Tasks;
using Domain.Welronexo.Models.Order;
using Domain.Welronexo.Models.Order.Consult;

namespace Domain.Welronexo.Services
{
    public interface IOrderService
    {
        IEnumerable<OrderCancelCausesModel> OrderCancelCauses { get; }

        Task<List<OrderModel>> GetTodayOrders(OrderFilterModel request);
        Task<List<OrderModel>> GetFutureOrders(OrderFilterModel request);
        Task<List<OrderModel>> GetDeliveredOrders(OrderFilterModel request);
        Task ValidatePayBomb(OrderModel order);
        Task GetOrderCancelCauses();
        Task CancelOrder(string comments, OrderCancelCausesModel cause, OrderModel order);
        Task ConfirmOrder(string comments, OrderModel order);
        Task<OrderDetailGpsResponseModel> GetOrderDetailGps(OrderDetailGpsRequestModel request);
    }
}
