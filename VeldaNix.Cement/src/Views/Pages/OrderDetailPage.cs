/*
 * Builds the order-state item template: each created view binds its order to the item itself and
 * its ship condition to the page-level order header, found through the element named MainOrderPag.
 */
using VeldaNix.Cement.Views.Partials;
using Xamarin.Forms;

namespace VeldaNix.Cement.Views.Pages {
	public partial class OrderDetailPage : ContentPage {
		private DataTemplate CreateOrderStateTemplate ()
		{
			return new DataTemplate (() => {
				var orderStateView = new OrderStateView ();
				orderStateView.SetBinding (OrderStateView.OrderProperty, new Binding ("."));
				// Named source is looked up each time the template creates a view, so the binding
				// reads the page's context, not the item's.
				orderStateView.SetBinding (OrderStateView.ShipConditionProperty,
					new Binding ("BindingContext.OrderDetail.Header.ShipCondCode", source: this.FindByName<Element> ("MainOrderPag")));
				orderStateView.VerticalOptions = LayoutOptions.Center;
				return orderStateView;
			});
		}
	}
}
