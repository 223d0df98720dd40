/*
 * Lists the referrals of one order. OnNavigatedTo receives the order under "OrderSelected", keeps
 * its details, maps them to display models through the referral status provider, and builds the
 * title. OnNavigatedFrom passes the order on under "Order", which the location view model reads on
 * the next page.
 */
using System.Collections.Generic;
using Domain.Welronexo.Models.Order.Consult;
using VeldaNix.Welronex.Utils.ReferralStatus;
using LibraryShared.ViewModels;
using Prism.Common;
using Prism.Navigation;

namespace VeldaNix.Welronex.ViewModels.Pages
{
	public class OrderReferralsPageViewModel : ViewModelBase
	{
		#region Services
		IReferralStatusProvider _statusService;
		#endregion

		#region Properties and Properties Changed
		NavigationMode _navigationMode;
		public NavigationMode NavigationMode
		{
			get => _navigationMode;
			set
			{
				if (_navigationMode == value) return;
				_navigationMode = value;
				OnPropertyChanged(nameof(NavigationMode));
			}
		}

		string _title;
		public string Title
		{
			get => _title;
			set
			{
				if (string.Equals(_title, value, System.StringComparison.Ordinal)) return;
				_title = value;
				OnPropertyChanged(nameof(Title));
			}
		}

		private object _data;
		public object Data
		{
			get => _data;
			set
			{
				if (Equals(_data, value))
					return;
				_data = value;
				OnPropertyChanged(nameof(Data));
			}
		}

		private bool _isBtnLocation;
		public bool IsBtnLocation
		{
			get => _isBtnLocation;
			set
			{
				if (_isBtnLocation == value)
					return;
				_isBtnLocation = value;
				OnPropertyChanged(nameof(IsBtnLocation));
			}
		}

		private OrderModel _selectedOrder;
		public OrderModel SelectedOrder
		{
			get => _selectedOrder;
			set
			{
				if (Equals(_selectedOrder, value))
					return;
				_selectedOrder = value;
				OnPropertyChanged(nameof(SelectedOrder));
			}
		}

		private List<OrderDetailModel> _Detalles;
		public List<OrderDetailModel> Detalles
		{
			get => _Detalles;
			set
			{
				// Lists are compared by reference, so assigning the same instance again raises no
				// notification.
				if (Equals(Detalles, value))
					return;
				_Detalles = value;
				OnPropertyChanged(nameof(Detalles));
			}
		}

		private List<CustomOrderDetailModel> _CustomDetails;
		public List<CustomOrderDetailModel> CustomDetails
		{
			get => _CustomDetails;
			set
			{
				if (Equals(CustomDetails, value))
					return;
				_CustomDetails = value;
				OnPropertyChanged(nameof(CustomDetails));
			}
		}

		#endregion

		#region Constructor

		public OrderReferralsPageViewModel(INavigationService navigationService)
			: base(navigationService)
		{
			// Created directly rather than injected, so each view model has its own provider.
			_statusService = new ReferralStatusProvider();
		}

		#endregion

		#region Override

		public override void OnNavigatedFrom(INavigationParameters parameters)
		{
			// Parameters added here travel with the same navigation, which is how the location
			// page receives the order. The order is added on every navigation away and is null if
			// no order arrived.
			parameters.Add("Order", SelectedOrder);

			base.OnNavigatedFrom(parameters);
		}

		public override void OnNavigatedTo(INavigationParameters parameters)
		{
			NavigationMode = parameters.GetNavigationMode();

			if (parameters.ContainsKey("OrderSelected"))
			{
				SelectedOrder = parameters.GetValue<OrderModel>("OrderSelected");
				// A null "OrderSelected" value throws here, because Details is read without a
				// check.
				Detalles = SelectedOrder.Details;
				CustomDetails = _statusService.MapCustomOrderDetails(Detalles);
				Title = $"Remisiones pedido #{SelectedOrder.Header.OrderNumber}";
			}

			if (parameters.ContainsKey("IsBtnLocation"))
			{
				// Without this key the flag keeps its previous value, which is false on a new
				// instance.
				IsBtnLocation = parameters.GetValue<bool>("IsBtnLocation");
			}

			base.OnNavigatedTo(parameters);
		}

		#endregion
	}
}
