/*
 * Shows where the mixer for one referral was last reported. OnNavigatedTo takes the referral and
 * its order from the navigation parameters and sets the title and scheduled hour. It then queues
 * GetGps on the main thread behind a loading indicator. GetGps sends a GPS request built from both
 * objects, logs a tracking event, takes the newest reported position and passes it with the
 * current page to SetPin. If any exception is thrown, it instead centres the map on a fixed point.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Domain.Welronexo.Models.Order.Consult;
using Domain.Welronexo.Services;
using VeldaNix.Welronex.Utils.DataParty;
using VeldaNix.Welronex.Views.Pages;
using LibraryShared.Classes.Helpers;
using LibraryShared.Enums;
using LibraryShared.ViewModels;
using Prism.Common;
using Prism.Navigation;
using Xamarin.Essentials;

namespace VeldaNix.Welronex.ViewModels.Pages
{
	public partial class InfoLocationPageViewModel : ViewModelBase
	{
		#region Services

		private readonly IOrderService _orderService;
		private readonly IAccountService _accountService;

		#endregion

		#region Properties and Properties Changed

		private NavigationMode _navigationMode;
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

		private OrderDetailModel _referralDetail;
		public OrderDetailModel ReferralDetail
		{
			get => _referralDetail;
			set
			{
				if (Equals(_referralDetail, value))
					return;
				_referralDetail = value;
				OnPropertyChanged(nameof(ReferralDetail));
			}
		}

		private string _scheduleHour;
		public string ScheduleHour
		{
			get => _scheduleHour;
			private set
			{
				if (string.Equals(_scheduleHour, value, StringComparison.Ordinal)) return;
				_scheduleHour = value;
				OnPropertyChanged(nameof(ScheduleHour));
			}
		}

		private OrderModel _order;
		public OrderModel Order
		{
			get => _order;
			set
			{
				if (Equals(_order, value))
					return;
				_order = value;
				OnPropertyChanged(nameof(Order));
			}
		}

		private string _title;
		public string Title
		{
			get => _title;
			set
			{
				if (string.Equals(_title, value, StringComparison.Ordinal)) return;
				_title = value;
				OnPropertyChanged(nameof(Title));
			}
		}

		private double _latitude;
		public double Latitude
		{
			get => _latitude;
			private set
			{
				if (_latitude == value) return;
				_latitude = value;
				OnPropertyChanged(nameof(Latitude));
			}
		}

		private double _longitude;
		public double Longitude
		{
			get => _longitude;
			private set
			{
				if (_longitude == value) return;
				_longitude = value;
				OnPropertyChanged(nameof(Longitude));
			}
		}

		#endregion

		#region Constructor

		public InfoLocationPageViewModel(INavigationService navigationService, IOrderService orderService, IAccountService accountService) : base(navigationService)
		{
			_orderService = orderService;
			_accountService = accountService;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Needs both ReferralDetail and Order to be set; if either is missing, the resulting
		/// exception is caught below and the map falls back to the fixed region.
		/// </summary>
		async Task GetGps()
		{
			try
			{
				// The "s" pattern renders ScheduledTime as a sortable year-month-day "T"
				// hours:minutes:seconds stamp with no time zone.
				OrderDetailGpsRequestModel request = new OrderDetailGpsRequestModel
				{
					InitHour = ReferralDetail.ScheduledTime.ToString("s"),
					Plate = ReferralDetail.Mixer,
					StrSegSepstring = "60",
					PlantCode = ReferralDetail.PlantCode,
					JobCode = Order.Header.ProjectCode,
					ClientCode = Order.Header.ClientCode
				};
				// The account found by the order's project code feeds the tracking event, which is
				// sent before the GPS call.
				var account = _accountService.GetAccountByCode(Order.Header.ProjectCode);
				DataPartyHelper.TrackingDataParty(MasterPageEnum.DetailPage, "InfoLocationPage", "TRACKING", DataPartyAccountUtil.GetDataPartyAccountModel(account));
				var response = await _orderService.GetOrderDetailGps(request);

				// The newest fix by Fecha wins. A null response, a null GPSMixer or an empty list
				// leaves ubicacion null, and then the coordinates, the pin and the map region all
				// stay unchanged.
				OrderDetailGpsResponseModel.UbicacionMixerModel ubicacion = response?.GPSMixer?.OrderByDescending(x => x.Fecha).FirstOrDefault();
				if (ubicacion != null)
				{
					// Coordinates pass through a string in the current culture; a value that fails
					// to parse becomes double.MaxValue instead of throwing.
					Latitude = double.TryParse(ubicacion.Latitud.ToString(), out var latitude) ? latitude : double.MaxValue;
					Longitude = double.TryParse(ubicacion.Longitud.ToString(), out var longitude) ? longitude : double.MaxValue;

					// This is a hard cast. If the current page is not an InfoLocationPage it
					// throws, and the soft cast in the catch then finds no map, so the view does
					// not move.
					SetPin((InfoLocationPage)PageUtilities.GetCurrentPage(Xamarin.Forms.Application.Current.MainPage), ubicacion);
				}
			}
			catch (Exception)
			{
				(PageUtilities.GetCurrentPage(Xamarin.Forms.Application.Current.MainPage) as InfoLocationPage)?.MixerMap
				.MoveToRegion(Xamarin.Forms.GoogleMaps.MapSpan.FromCenterAndRadius(new Xamarin.Forms.GoogleMaps.Position(4.6482975, -74.107807),
				Xamarin.Forms.GoogleMaps.Distance.FromMeters(500)), true);
			}
		}

		public override void OnNavigatedTo(INavigationParameters parameters)
		{
			NavigationMode = parameters.GetNavigationMode();

			if (parameters.ContainsKey("SelectedReferral"))
			{
				ReferralDetail = parameters.GetValue<OrderDetailModel>("SelectedReferral");
				// HH is the 24-hour clock and tt adds the designator, so 14:05 shows as "14:05 PM"
				// under an English culture.
				ScheduleHour = ReferralDetail.ScheduledTime.ToString("HH:mm tt");
				Title = $"Remisiones pedido #{ReferralDetail.Remision}";
			}

			// Supplied by OrderReferralsPageViewModel when it navigates away. If the key is absent
			// and Order was never set, GetGps fails and falls back to the fixed region.
			if (parameters.TryGetValue("Order", out OrderModel order))
			{
				Order = order;

			}

			// Queued rather than awaited, so OnNavigatedTo and the base handler return before the
			// GPS request finishes. The using block keeps the loading indicator up until GetGps
			// completes, and GetGps catches its own exceptions.
			MainThread.BeginInvokeOnMainThread(async () =>
			{
				using (LoadingComponent.Show())
				{
					await GetGps();
				}
			});

			base.OnNavigatedTo(parameters);
		}
		#endregion
	}
}
