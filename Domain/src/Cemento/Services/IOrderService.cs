using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Common.Cemento.Enum;
using Domain.Cemento.Coordinator;
using Domain.Cemento.Models;
using Domain.Cemento.Request.OrderDetail;
using Domain.Cemento.Response;
using Domain.Cemento.Response.OrderDetail;
using Domain.Models.Builder;
using Domain.Request;
using Domain.Request.OrderDetail;
using Domain.Request.PromiseOrigin;
using Domain.Response;
using Domain.Response.MinimumOrder.PromiseOrigin;
using Domain.Response.OrderDetail;

namespace Domain.Cemento.Services
{
    public interface IOrderService
    {
        Action ReloadProducts { get; set; }
        OrderCoordinator GetCurrentOrder();
        Task<bool> GetMinSizeActive();
        Task<ProductListModel> GetProductByAccountAsync(AccountModel accountParent, AccountModel account);
        Task SaveOrderConsulted(GetOrderDetailResponseModel orderHeaderDetailModel, string typeDes);
        ProductBuilder InitializeProductBuilder(DeliveryProductModel deliveryProductModel);
        ProductBuilder GetCurrentProductBuilder();
        Task<List<CreditType>> GetCreditTypes();
        Task<AddOrderResponseModel> InsertOrderAsync(OrderCoordinator orderCoordinator, Guid transactionId, string origin, bool isDuplicate = false);
        Task<PromiseAndPricesResponseModel> GetPromiseAndPrices(PromiseAndPricesRequestModel request);
        Task<ModifyOrderResponseModel> ModifyOrder(PromiseAndPricesResponseModel request);
        Task<ModifyOrderResponseModel> CancelOrder(CancelOrderRequestModel request);
        Task<List<InfoOrderResponseModel>> GetInfoOrders(GetInfoOrderRequestModel request);
        Task<List<GetOrderDetailResponseModel>> GetOrderDetail(GetOrderDetailRequestModel request);
        Task<GetReferalResponseModel> GetReferalOrder(GetReferalRequestModel request);
        Task<ConsultGPSResponseModel> GetOrderDetailGps(OrderDetailGpsRequestModel request);
        void UpdateOrder();
        void UpdateOrderProducts();
        void UpdateOrderProductsInView();
        void InsertOrderProduct(DeliveryProductModel deliveryProductModel, int step);
        void DeleteOrderProduct(int deliveryProductId);
        void DeleteOrder();
        Task<string> GetHoliday();
        Task<List<ProductWithDateResponseModel>> GetDatesProducts();
        Task<List<ProductWithPriceResponseModel>> GetProductPrices();
        Task<PromiseOriginResponseModel> GetPromiseOrigin(PromiseOriginRequestModel request);
    }
}
