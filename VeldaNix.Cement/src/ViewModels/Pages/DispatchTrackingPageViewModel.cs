/*
 * Shows the map position of one dispatch trip. OnNavigatedTo takes the trip row and the order
 * number passed from the dispatch status page, fills the quantity text, and then queues
 * GetOrderInfo on the main thread without awaiting it. GetOrderInfo loads the order detail for the
 * parent account's client, records a tracking event when the ship-to account is known, picks the
 * address to query, and calls GetGps, which requests the vehicle position and places the pin. Any
 * exception along that chain is reported and the page navigates back.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using Common.Base.Dependencies.Mapper;
using Common.Base.Helper;
using Domain.Cemento.Models;
using Domain.Cemento.Services;
using Domain.Request.OrderDetail;
using LibraryShared.Classes.Helpers;
using LibraryShared.ViewModels;
using Newtonsoft.Json;
using Prism.Common;
using Prism.Navigation;
using Xamarin.Essentials;
using Xamarin.Forms;
using VeldaNix.Cement.Utils.DataParty;
using VeldaNix.Cement.Views.Pages;
using LibraryShared.Enums;

namespace VeldaNix.Cement.ViewModels.Pages
{
    public partial class DispatchTrackingPageViewModel : ViewModelBase
    {
        private NavigationMode _navigationMode;
        public NavigationMode NavigationMode
        {
            get => _navigationMode;
            set
            {
                if (_navigationMode == value) return;
                _navigationMode = value;
                OnPropertyChanged();
            }
        }
        
        /// <summary>
        /// Row built on the status page; its ProductModel supplies the vehicle plate, the service
        /// agent and the product lines used here.
        /// </summary>
        private TrackingByProductViewModel _trackingProduct;
        public TrackingByProductViewModel TrackingProduct
        {
            get => _trackingProduct;
            set
            {
                if (Equals(_trackingProduct, value)) return;
                _trackingProduct = value;
                OnPropertyChanged();
            }
        }

        private string _selectedOrder;
        public string SelectedOrder
        {
            get => _selectedOrder;
            set
            {
                if (string.Equals(_selectedOrder, value, StringComparison.Ordinal)) return;
                _selectedOrder = value;
                OnPropertyChanged();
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
                OnPropertyChanged();
            }
        }
        
        private string _quantityText;
        public string QuantityText
        {
            get => _quantityText;
            set
            {
                if (string.Equals(_quantityText, value, StringComparison.Ordinal)) return;
                _quantityText = value;
                OnPropertyChanged();
            }
        }

        private double _latitude;
        public double Latitude
        {
            get => _latitude;
            set
            {
                if (_latitude == value) return;
                _latitude = value;
                OnPropertyChanged();
            }
        }

        private double _longitude;
        public double Longitude
        {
            get => _longitude;
            set
            {
                if (_longitude == value) return;
                _longitude = value;
                OnPropertyChanged();
            }
        }

        
        private readonly IModifyOrderService _modifyOrder;
        private readonly IOrderService _orderService;
        private readonly IAccountService _accountService;
        /// <summary>
        /// Holds the ship-to code, or the sold-to code when the ship-to code is empty; GetOrderInfo
        /// sets it before GetGps sends it.
        /// </summary>
        private string _address = string.Empty;
        private IMapper _mapper;
        public DispatchTrackingPageViewModel(INavigationService navigationService, IModifyOrderService modifyService, IOrderService orderService, IAccountService accountService, IMapperDependency mapperDependency) : base(navigationService)
        {
            _modifyOrder = modifyService;
            _accountService = accountService;
            _orderService = orderService;
            _accountService = accountService;
            _mapper = mapperDependency.GetMapper();
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            NavigationMode = parameters.GetNavigationMode();

            if (parameters.TryGetValue("TrackingProduct", out TrackingByProductViewModel selectedTrackingProduct))
            {
                TrackingProduct = selectedTrackingProduct;
                // Sums every product line on the trip, not only the position chosen on the
                // previous page, and always uses "Sacos". For example, lines of 5 and 3 give
                // "Cantidad 8 Sacos".
                QuantityText = $"{"Cantidad"} {TrackingProduct.ProductModel.Products.Sum(p => p.Quantity)} {"Sacos"}";
            }
            
            // The status page's OnNavigatedFrom writes this key as the plain order number string.
            if (parameters.TryGetValue("OrderSelected", out string selectedOrder))
            {
                SelectedOrder = selectedOrder;
            }

             // Not awaited, so base.OnNavigatedTo runs at once and the load finishes later;
             // SelectedOrder and TrackingProduct must already be set here because GetOrderInfo and
             // GetGps read them.
             MainThread.InvokeOnMainThreadAsync(GetOrderInfo);
            base.OnNavigatedTo(parameters);
        }
        #region GPS Mapa
        private async Task GetOrderInfo()
        {
            try
            {
                using (LoadingComponent.Show())
                {
                    // The parent account's client code is sent with the order number to fetch the
                    // order detail.
                    var parentCode =_accountService.GetAccountParent();
               
                    var _responseDetail = await _modifyOrder.GetDetailOrder(SelectedOrder, parentCode.Client);
                
                    string shipToCode = _responseDetail?.Header.ShipToCode;

                    var selectedAccount = _accountService.GetAccountByCode(shipToCode);

                    // A tracking event is recorded only when the ship-to code matches a known
                    // account; the map still loads otherwise.
                    if (selectedAccount is not null)
                    {
                        DataPartyHelper.TrackingDataParty(MasterPageEnum.VeldaNixCementMasterPage,
                            nameof(DispatchTrackingPage), "TRACKING",
                            DataPartyAccountUtil.GetDataPartyAccountModel(selectedAccount));
                    }

                    // An empty or missing ship-to code falls back to the sold-to code for the GPS
                    // request address.
                    if (string.IsNullOrEmpty(shipToCode))
                        _address = _responseDetail?.Header.SoldToCode;
                    else
                        _address = shipToCode;

                    //siempre se visualizará los gps
                    await GetGps();
                }
            }
            catch (Exception e)
            {
                await ExceptionHelper.Handle(e, this);
                // After reporting the error, the page leaves, so the user never stays on a map
                // without a position.
                await NavigationService.GoBackAsync();
            }
        }
        
        private async Task GetGps()
        {
            // The time window comes from DateHelper's start and end helpers, and the vehicle plate
            // and operator come from the trip row passed in on navigation.
            var request = new OrderDetailGpsRequestModel()
            {
                StartDate = DateHelper.CurrentDateTimeDifferentDay(),
                Address = _address,
                FinalDate = DateHelper.FinalDateTimeDifferentDay(),
                VehiclePlate = TrackingProduct.ProductModel.VehiclePlate,
                strSegSepstring = "60",
                Operator = TrackingProduct.ProductModel.ServiceAgent
            };

            var data = await _orderService.GetOrderDetailGps(request);

            // A null response leaves Latitude and Longitude unchanged, which is 0 on the first
            // load, and places no pin.
            if (data is null)
                return;

            Latitude = (double)data.GPSMixer.Ubicacion.Latitud;
            Longitude = (double)data.GPSMixer.Ubicacion.Longitud;
            // The cast throws if the current page is not a DispatchTrackingPage; that exception
            // reaches GetOrderInfo's catch, which reports it and navigates back.
            SetPin((DispatchTrackingPage)PageUtilities.GetCurrentPage(Application.Current.MainPage));
        }
        #endregion

    }
}
