using System.Collections.Generic;
using System.Threading.Tasks;
using Common.Enum.Utils;
using Domain.Request.MinimumOrder;
using Domain.Response.MinimumOrder;
using Domain.Response.MinimumOrder.PromiseOrigin;

namespace Domain.Services
{
    public interface IMinimumOrderService
    {
        PromiseOriginResponseModel PromiseOriginResponseModel { get; }
        IMinimumOrderObserver MinimumOrderObserver { get; set; }
        Task GetInitialData();
        Task<bool> ValidateMinimumOrder();
        List<VehicleGroupingResponseModel> GetChargesByDate();
        MinOrderStateEnum GetStateOfChangeButton();
        void ChangeDateSelected(VehicleGroupingResponseModel dateSelected);
        List<VehicleGroupingProductResponseModel> GetProductOfDateSelected();
        List<VehicleGroupingVehicleResponseModel> GetVehiclesOfDateSelected();
        string ChangeProductQuantityCustom(VehicleGroupingProductResponseModel vehicleGroupProduct, string quantity);
        string ChangeProductQuantityAuthomatic(VehicleGroupingProductResponseModel vehicleGroupProduct, bool more);
        string GetCompleteMessage();
        string GetMinSizeMessage();
        Task<bool> Confirm(MinOrderStateEnum state);
    }
}
