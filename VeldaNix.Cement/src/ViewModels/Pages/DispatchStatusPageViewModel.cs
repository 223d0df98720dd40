/*
 * Shows how one product of an order is being dispatched, trip by trip. Initialize stores the order
 * number, the full order detail and the IsGranel flag. OnNavigatedTo then uses that stored order
 * to build the pending, in-progress and delivered labels from the product's tracking totals. It
 * also turns each trip that carries the product, or one of its combo parts, into a row. Each row
 * gets a status text and color from ValidateStatus, a quantity, a numbered caption and a GPS
 * handler, and, when it has a remission number, a download handler plus a background lookup of the
 * remission data.
 */
using VeldaNix.Cement.Utils.DataParty;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using AutoMapper;
using Common.Base.Dependencies.Mapper;
using Common.Base.Enum.Travel;
using Common.Cemento.Enum;
using Common.Cemento.Helper;
using Domain.Base.Services;
using Domain.Cemento.Models;
using Domain.Cemento.Response.OrderDetail;
using Domain.Cemento.Services;
using Domain.Models.Orders;
using Domain.Response;
using LibraryShared.Classes.Dependencies;
using LibraryShared.Classes.Helpers;
using LibraryShared.Enums;
using LibraryShared.ViewModels;
using Prism.Common;
using Prism.Navigation;
using Xamarin.Essentials;
using Xamarin.Forms.Internals;
using XamForms.Controls;
using GetReferalRequestModel = Domain.Cemento.Request.OrderDetail.GetReferalRequestModel;

namespace VeldaNix.Cement.ViewModels.Pages
{
    public class DispatchStatusPageViewModel : ViewModelBase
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

        private ObservableCollection<TrackingByProductViewModel> _listTrackingByProduct;
        public ObservableCollection<TrackingByProductViewModel> ListTrackingByProduct
        {
            get => _listTrackingByProduct;
            set
            {
                if (Equals(ListTrackingByProduct, value)) return;
                _listTrackingByProduct = value;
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

        private bool _isDeliveryType;
        public bool IsDeliveryType
        {
            get => _isDeliveryType;
            set
            {
                if (_isDeliveryType == value) return;
                _isDeliveryType = value;
                OnPropertyChanged();
            }
        }

        private string _pendingLabel;
        public string PendingLabel
        {
            get => _pendingLabel;
            set
            {
                if (string.Equals(_pendingLabel, value, StringComparison.Ordinal)) return;
                _pendingLabel = value;
                OnPropertyChanged();
            }
        }

        private string _routeLabel;
        public string RouteLabel
        {
            get => _routeLabel;
            set
            {
                if (string.Equals(_routeLabel, value, StringComparison.Ordinal)) return;
                _routeLabel = value;
                OnPropertyChanged();
            }
        }

        private string _deliveredLabel;
        public string DeliveredLabel
        {
            get => _deliveredLabel;
            set
            {
                if (string.Equals(_deliveredLabel, value, StringComparison.Ordinal)) return;
                _deliveredLabel = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// When true, every quantity text on this page uses the unit "Ton" instead of "Sacos".
        /// </summary>
        private bool _isGranel;
        public bool IsGranel
        {
            get => _isGranel;
            set
            {
                if (_isGranel == value) return;
                _isGranel = value;
                OnPropertyChanged();
            }
        }
        
        #region private properties

        /// <summary>
        /// Set only in Initialize from the "OrderSelected" parameter; OnNavigatedTo dereferences it
        /// without a null check, so that parameter must have arrived before a "Product" parameter
        /// is handled.
        /// </summary>
        private GetOrderDetailResponseModel _order;
        private IMapper _mapper;

        private readonly DownloadFileHelper _downloadHelper;
        private readonly IOrderService _orderService;
        private readonly IFileService _fileService;
        #endregion

        public DispatchStatusPageViewModel(INavigationService navigationService, IUtilService utilService, IFileService fileService, IMapperDependency mapperDependency, IOrderService orderService) : base(navigationService)
        {
            _mapper = mapperDependency.GetMapper();
            // The download helper is built here from the injected file and util services and is
            // reused by every remission download on this page.
            _downloadHelper = new DownloadFileHelper(fileService, utilService);
            _orderService = orderService;
            _fileService = fileService;
        }

        public override void Initialize(INavigationParameters parameters)
        {
            // For example, a "NumOrder" of "123" gives the title "Pedido #123".
            if (parameters.TryGetValue("NumOrder", out string orderNum))
            {
                SelectedOrder = orderNum;
                Title = $"Pedido #{SelectedOrder}";
            }
            if (parameters.TryGetValue("OrderSelected", out GetOrderDetailResponseModel order))
            {
                _order = order;
                // True only when the order's ship condition equals the ENTREGA code; OnNavigatedTo
                // uses it to caption rows "Despacho" instead of "Agenda".
                IsDeliveryType = _order.Header.ShipCondCode == DeliveryTypeEnum.ENTREGA.Code;
            }
            if (parameters.TryGetValue("IsGranel", out bool isgranel))
            {
                IsGranel = isgranel;
            }
            base.Initialize(parameters);
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // Writes the order number string, not the detail model that Initialize reads under the
            // same key; DispatchTrackingPageViewModel reads this key as a string.
            parameters.Add("OrderSelected", SelectedOrder);
            base.OnNavigatedFrom(parameters);
        }
        
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            NavigationMode = parameters.GetNavigationMode();
            if (parameters.TryGetValue("Product", out OrderDetailModel selectedProduct))
            {
                // The same unit suffix is appended to all three labels and to every row quantity.
                var message = IsGranel ? "Ton" : "Sacos";
                
                PendingLabel = "Pendiente: \n" +
                               selectedProduct.StateTraking.PendingTotal.ToString("n0") + " " + message;

                // A RETIRA order shows the loading count, and any other ship condition shows the
                // dispatched count; the delivered label below follows the same split. "n0" formats
                // with group separators and no decimals in the current culture.
                var carriersLabel =
                    _order.Header.ShipCondCode == DeliveryTypeEnum.RETIRA.Code
                        ? "Cargando: \n" + selectedProduct.StateTraking.Loading.ToString("n0")
                        : "En ruta: \n" + selectedProduct.StateTraking.Dispatched.ToString("n0");

                var deliveredLabel = _order.Header.ShipCondCode == DeliveryTypeEnum.RETIRA.Code
                    ? "Retirado: \n" + selectedProduct.StateTraking.Delivered.ToString("n0")
                    : "Entregado: \n" + selectedProduct.StateTraking.Delivered.ToString("n0");

                RouteLabel = carriersLabel + " " + message;
                DeliveredLabel = deliveredLabel + " " + message;
                
                // Keeps a trip if any of its products sits at the selected position or at a combo
                // part's position. For example, with position 10 and combo parts at 20, a trip
                // holding only position 20 is kept and one holding only 30 is dropped.
                var productTrips = _order.Header.Trips.Where(trip =>
                    trip.Products.Any(prod =>
                        prod.Position == selectedProduct.NumPosition || selectedProduct.ComboDetails.Any(
                            combo =>
                                combo.NumPosition == prod.Position)));
                
                var deliveryTitle = IsDeliveryType ? "Despacho" : "Agenda";
                // Each navigation that carries a "Product" replaces the whole row collection with
                // freshly mapped trips.
                ListTrackingByProduct = new ObservableCollection<TrackingByProductViewModel>(_mapper.Map<List<TrackingByProductViewModel>>(productTrips));
                ListTrackingByProduct.ForEach(t =>
                {
                    // The status code is passed as is, so a null code reaches ValidateStatus as
                    // null, not 0.
                    t.DispatchModel = ValidateStatus(t.ProductModel.DispatchStatus);
                    // Missing dates and remission numbers show "--" instead of an empty cell.
                    t.OfficeDate = t.ProductModel.Date ?? "--";
                    t.Remission = t.ProductModel.Remission ?? "--";
                    t.Quantity = t.ProductModel.Products
                        .Where(prod =>
                            prod.Position == selectedProduct.NumPosition || selectedProduct.ComboDetails.Any(
                                combo =>
                                    combo.NumPosition == prod.Position)).Sum(prod => prod.Quantity)
                        .ToString("n0") + " " + message;
                    // Numbers rows from 1 in collection order, giving captions such as "Despacho
                    // 1" or "Agenda 2".
                    t.Position =  $"{deliveryTitle} {ListTrackingByProduct.IndexOf(t) + 1}";

                    // GetValueOrDefault treats a null status as 0, so GPS is active only for
                    // status 2 when the trip's Gps flag is also set.
                    t.IsGpsActive = t.ProductModel.DispatchStatus.GetValueOrDefault() == 2 &&
                                    t.ProductModel.Gps;
                    t.GoToGps = GoToGps;

                    // Rows without a remission number get no download handler and no remission
                    // lookup.
                    if (!string.IsNullOrEmpty(t.ProductModel.Remission))
                    {
                        t.DownloadRemission = DownloadRemission;
                        // GetRemissionData is async void, so the lookups for all rows start
                        // without waiting on one another, and each fills its own row's
                        // RemissionData when it finishes.
                        GetRemissionData(t);
                    }
                });
            }
            base.OnNavigatedTo(parameters);
        }

        /// <summary>
        /// Fetches the remission document for one row; errors are passed to ExceptionHelper inside
        /// the method because an async void caller cannot catch them.
        /// </summary>
        private async void GetRemissionData(TrackingByProductViewModel trackingInfo)
        {
            try
            {
                using (LoadingComponent.Show())
                {
                    var request = new GetReferalRequestModel()
                    {
                        DocumentNumber = trackingInfo.ProductModel.Remission,
                        KindOfDocument = "remision"
                    };

                    trackingInfo.RemissionData = await _orderService.GetReferalOrder(request);
                }
            }
            catch (Exception e)
            {
                await ExceptionHelper.Handle(e, this);
            }
        }

        private async void DownloadRemission(string url)
        {
            // Ignores further taps while a download is running; the finally block clears the flag
            // even when the download fails.
            if (IsBusy)
                return;
            
            IsBusy = true;
            try
            {
                using (LoadingComponent.Show())
                {
                    // Downloads the file at the row's URL and hands the result to the helper's
                    // PDF-opening callback.
                    await _downloadHelper.DownloadFile(url, _downloadHelper.OpenFilePDF);
                }
            }
            catch (Exception e)
            {
                await ExceptionHelper.Handle(e, this);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// OnNavigatedFrom adds the order number under "OrderSelected" on the way out.
        /// </summary>
        private async void GoToGps(TrackingByProductViewModel trip)
        {
            // Passes the tapped row under "TrackingProduct", the key DispatchTrackingPageViewModel
            // reads in OnNavigatedTo.
            await NavigationService.NavigateAsync("DispatchTrackingPage", new NavigationParameters { { "TrackingProduct", trip } });
        }

        // ReSharper disable once UnusedMember.Local
        private async void OpenDownloadedFile(string path)
        {
            try
            {
                await Launcher.OpenAsync(new OpenFileRequest {File = new ReadOnlyFile(path)});
            }
            catch (Exception e)
            {
                await ExceptionHelper.Handle(e, this);
            }
        }

        /// <summary>
        /// Maps a dispatch status code to a message and a hex color. Codes 0, 1, 3, 4, 5, 6 and 7
        /// each have their own branch. Null, 2 and any other code fall through to ASSIGNED. An
        /// explicit null does not match status == 0, so a missing status appears as assigned here,
        /// while the GPS check treats it as 0.
        /// </summary>
        private DispatchModel ValidateStatus(int? status = 0)
        {
            DispatchModel model = new DispatchModel();
            
            if (status == 0)
            {
                model.Message = StatusTravelHelper.GetValueStaus(StatusTravelEnum.PENDING);
                model.Color = "#F86969";
            }
            else if (status == 3)
            {
                model.Message = StatusTravelHelper.GetValueStaus(StatusTravelEnum.FINALIZED);
                model.Color = "#C4D600";
            }
            else if (status == 1)
            {
                model.Message = StatusTravelHelper.GetValueStaus(StatusTravelEnum.ON_SITE);
                model.Color = "#50AF96";
            }
            else if (status == 4)
            {
                model.Message = StatusTravelHelper.GetValueStaus(StatusTravelEnum.CANCELED);
                model.Color = "#F86969";
            }
            else if (status == 5)
            {
                model.Message = StatusTravelHelper.GetValueStaus(StatusTravelEnum.TRAVEL);
                model.Color = "#50AF96";
            }
            else if (status == 6)
            {
                model.Message = StatusTravelHelper.GetValueStaus(StatusTravelEnum.NOVELTY);
                model.Color = "#3592A8";
            }
            else if (status == 7)
            {
                model.Message = StatusTravelHelper.GetValueStaus(StatusTravelEnum.CARGO);
                model.Color = "#C4D600";
            }
            else
            {
                model.Message = StatusTravelHelper.GetValueStaus(StatusTravelEnum.ASSIGNED);
                model.Color = "#3592A8";
            }
            return model;
        }
    }
}
