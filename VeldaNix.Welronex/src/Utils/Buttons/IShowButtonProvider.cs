using System.Collections.Generic;
using Domain.Welronexo.Models.Order.Consult;
using VeldaNix.Welronex.ViewModels;

namespace VeldaNix.Welronex.Utils.Buttons
{
    /// <summary>
    /// Which actions an order offers in the consult lists.
    /// </summary>
    public interface IShowButtonProvider
    {
        bool IsCancelButtonShow(OrderModel order, string type);
        bool IsClaimButtonShow(OrderModel order);
        bool IsConfirmButtonShow(OrderModel order);
        List<CustomOrderViewModel> MapCustomOrders(ICollection<OrderModel> allOrders, string type);
    }
}
