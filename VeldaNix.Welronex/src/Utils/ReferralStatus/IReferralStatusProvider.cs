using System.Collections.Generic;
using Domain.Welronexo.Models.Order.Consult;
using VeldaNix.Welronex.ViewModels;

namespace VeldaNix.Welronex.Utils.ReferralStatus
{
    /// <summary>
    /// Dispatch timeline of each delivery note of an order.
    /// </summary>
    public interface IReferralStatusProvider
    {
        List<CustomOrderDetailModel> MapCustomOrderDetails(List<OrderDetailModel> orderDetailModels);
    }
}
