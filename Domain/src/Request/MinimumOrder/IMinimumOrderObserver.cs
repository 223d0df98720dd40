using System.Collections.Generic;
using System.Threading.Tasks;
using Domain.Cemento.Models;
using Domain.Response.MinimumOrder;
using Domain.Response.MinimumOrder.PromiseOrigin;
using Infraestructure.DTO.Request.MinimumOrder.PromiseOrigin;
using Infraestructure.DTO.Request.MinimumOrder.VehicleGrouping;

namespace Domain.Request.MinimumOrder
{
    /// <summary>
    /// Supplies the order being checked (new or modified) to the minimum-load check.
    /// </summary>
    public interface IMinimumOrderObserver
    {
        Task<bool> GetMinSizeActive();
        string GetOrderDeliveryType();
        string GetOrderUnloadSelected();
        void GetRequestPromiseOrigin(out PromiseOriginRequestDTO promiseOrigin);
        VehicleGroupingRequestDTO GetVehicleGroupingRequest(PromiseOriginResponseModel promiseOriginResponse);
        DeliveryProductModel GetDeliveryProductModel(string productCode);
        void SaveEditedOrder(List<VehicleGroupingResponseModel> listVehicleGrouping);
    }
}
