/*
 * Drives a consult screen that lists future orders, filtered by order number, date and status
 * labels held in the inherited consult base. The constructor sets placeholder labels and logs an
 * analytics event. OnNavigatedTo copies the values that the filter popups send back into those
 * labels, then hands control to the base handler. The overrides below fetch orders through the
 * order service, wrap them in button models tagged "future", and open the edit, cancel, confirm
 * and filter pages.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using Domain.Welronexo.Models.Order;
using Domain.Welronexo.Models.Order.Consult;
using Domain.Welronexo.Services;
using VeldaNix.Welronex.Utils.Buttons;
using LibraryShared.Classes.Dependencies;
using Prism.Common;
using Prism.Navigation;

namespace VeldaNix.Welronex.ViewModels.Pages
{
	public class FutureOrdersPageViewModel : Base.ConsultViewModelBase
	{

		#region Services
		IOrderService _orderService;
		IFirebaseDependency _firebaseDependency;
		IShowButtonProvider _buttonProvider;
		#endregion

		#region Properties and Properties change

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

		private List<OrderDetailModel> _referralList;
		public List<OrderDetailModel> ReferralList
		{
			get => _referralList;
			set
			{
				// List equality is by reference, so assigning the same list instance again, even
				// after its contents change, raises no change notification.
				if (Equals(ReferralList, value))
					return;
				_referralList = value;
				OnPropertyChanged(nameof(ReferralList));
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

		private bool _isFilterVisible;
		public bool IsFilterVisible
		{
			get => _isFilterVisible;
			set
			{
				if (_isFilterVisible == value)
					return;
				_isFilterVisible = value;
				OnPropertyChanged(nameof(IsFilterVisible));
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

		#endregion

		#region Constructor

		public FutureOrdersPageViewModel(INavigationService navigationService, IFirebaseDependency firebaseDependency, IAccountService accountService, IOrderService orderService)
			: base(navigationService, accountService)
		{
			_buttonProvider = new ShowButtonProvider();
			_orderService = orderService;
			_firebaseDependency = firebaseDependency;

			// These placeholder strings are the same ones Clear restores, so a filter with no
			// selection always shows its placeholder.
			OrderNumberSelected = "Ingresar número";
			DateSelected = "Seleccionar";
			StatusSelected = "Seleccionar";
			IsFilterVisible = true;
			IsBtnLocation = false;
			IsCardVisible = true;

			// Sent once for each construction of the view model, not on each navigation to the
			// page.
			_firebaseDependency.SendEvent("Consulta pedidos Welronexo", "Consulta pedidos futuros Welronexo");
		}

		#endregion

		#region Override

		public override void OnNavigatedTo(INavigationParameters parameters)
		{
			NavigationMode = parameters.GetNavigationMode();
			if (parameters.ContainsKey("SelectedStatus"))
			{
				if (parameters.GetValue<object>("SelectedStatus") != null)
				{
					// Lower-casing first matters because ToTitleCase leaves all-upper-case words
					// unchanged: "EN CAMINO" becomes "en camino" and then "En Camino". The value
					// is cast to string, so a non-string parameter throws here.
					var SelectedStatus = (new CultureInfo("en-US", false)).TextInfo.ToTitleCase(((string)parameters.GetValue<object>("SelectedStatus")).ToLower());
					StatusSelected = SelectedStatus;
				}
			}

			if (parameters.ContainsKey("OrderNumberSelected"))
			{
				// This is only a null check, so an empty string still replaces the current label.
				if (parameters.GetValue<string>("OrderNumberSelected") != null)
					OrderNumberSelected = parameters.GetValue<string>("OrderNumberSelected");
			}

			if (parameters.ContainsKey("SelectedDate"))
			{
				if (parameters.GetValue<DateTime?>("SelectedDate").HasValue)
				{
					DateTime? selectedDate = parameters.GetValue<DateTime?>("SelectedDate");
					// Formatted day first with a four-digit year; the "/" is written as the
					// current culture's date separator.
					DateSelected = selectedDate.Value.ToString("dd/MM/yyyy");
				}
			}

			// Runs after the three filter labels are updated, so the base handler already sees the
			// new selections.
			base.OnNavigatedTo(parameters);
		}

		#endregion

		#region Methods

		internal override async Task<List<OrderModel>> GetOrders(OrderFilterModel request)
		{
			var response = await _orderService.GetFutureOrders(request);
			return response;
		}

		/// <summary>
		/// Each order is wrapped by the shared button provider under the "future" tag.
		/// </summary>
		internal override List<CustomOrderViewModel> SetButtonsModel(List<OrderModel> OrderList) => _buttonProvider.MapCustomOrders(OrderList, "future");

		internal override void Clear()
		{
			OrderNumberSelected = "Ingresar número";
			DateSelected = "Seleccionar";
			StatusSelected = "Seleccionar";
		}

		#endregion

		#region Navigation

		internal override async Task GoToModify(NavigationParameters parameters)
		{
			await NavigationService.NavigateAsync("EditOrderPage", parameters);
		}

		internal override async Task GoToCancel(NavigationParameters parameters)
		{
			// Cancel and confirm open as modal pages, while editing is pushed normally.
			await NavigationService.NavigateAsync("CancelOrderPage", parameters, useModalNavigation: true);
		}

		internal override async Task GoToConfirm(NavigationParameters parameters)
		{
			await NavigationService.NavigateAsync("ConfirmOrderExistPage", parameters, useModalNavigation: true);
		}

		internal override async Task GoToSelectDate()
		{
			var parameters = new NavigationParameters();
			// The current moment is passed as the minimum date, and DisableDates is passed as
			// false.
			parameters.Add("MinDate", DateTime.Now);
			parameters.Add("DisableDates", false);
			var result = await NavigationService.NavigateAsync("SelectDatePopupPage", parameters, useModalNavigation: true);
		}

		internal override async Task GoToSelectStatus()
		{
			var parameters = new NavigationParameters();
			// OrderStatus comes from the base class and is passed whole as the popup's list.
			parameters.Add("StatusList", OrderStatus);
			await NavigationService.NavigateAsync("SelectStringPopupPage", parameters, useModalNavigation: true);
		}

		internal override async Task GoToGetOrderNumber()
		{
			await NavigationService.NavigateAsync("InputPopupPage", useModalNavigation: true);
		}
		#endregion
	}
}
