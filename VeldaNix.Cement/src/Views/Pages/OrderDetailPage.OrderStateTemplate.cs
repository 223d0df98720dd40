/*
 * Builds the per-item template for order states, giving each item an OrderStateView bound to the
 * item and to the page's ship condition code.
 */
using Cement.ConsultaPedidosCemento;
using Common.Cemento.Resources;
using VeldaNix.Cement.Domain.Pedidos;
using VeldaNix.Cement.Modals;
using VeldaNix.Cement.ViewModels.Pages;
using VeldaNix.Cement.Views.Partials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VeldaNix.Cement.Views.Pages
{
    public partial class OrderDetailPage : ContentPage
    {
        private DataTemplate CreateOrderStateTemplate()
        {
            // The factory runs once per item, so no view is shared between items.
            return new DataTemplate(() =>
            {
                var orderState = new OrderStateView();
                orderState.SetBinding(OrderStateView.OrderProperty, new Binding("."));
                // The explicit source reaches the page's view model, which the item's own binding
                // context cannot.
                orderState.SetBinding(OrderStateView.ShipConditionProperty,
                    new Binding("BindingContext.OrderDetail.Header.ShipCondCode", source: this.FindByName("MainOrderPag")));
                orderState.VerticalOptions = LayoutOptions.Center;
                return orderState;
            });
        }
    }
}
