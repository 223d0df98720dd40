using System.Threading.Tasks;
using Domain.Cemento.Models;
using Domain.Response;

namespace Domain.Cemento.Services
{
    public interface IModifyOrderService
    {
        ProductListModel ProductListInRepo { get; }
        OrderDetailModel LineEdited { get; set; }
        double? DeliveredPercent { get; set; }

        event ShowMessageHandler ShowMessage;
        event ShowExceptionMessageHandler ShowExceptionMessage;
        event ReliadDataHandler ReloadData;
        event GoBackHandler GoBack;

        GetOrderDetailResponseModel GetCurrentOrderDetail();
        Task<bool> GetMinSizeActive();
        Task<GetOrderDetailResponseModel> GetDetailOrder(string orderNumber, string clientCode);
        Task<bool> CancelOrder();
        Task CancelLineOrder(OrderDetailModel model);
        Task CheckAvailability();
        Task CheckModify();
        Task<bool> ModifyOrder();
        void GetProductAndPresentation(string productToSearch, out PresentationModel presentation, out ProductModel product);
    }
}
