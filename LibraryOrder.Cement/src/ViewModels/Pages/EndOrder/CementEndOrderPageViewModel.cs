/*
 * Runs the screen shown after a cement order is created. It reads the created order and its order
 * coordinator from the navigation parameters and builds the thanks message, the total and the
 * pickup or delivery instructions. It then offers payment, scheduling, a rating survey and
 * navigation back. OnNavigatedTo must receive an OrderResult before the pay, schedule and rating
 * handlers run, because each of them reads OrderNumber and the stored coordinator. Payment gets a
 * checkout URL from the web checkout service, and scheduling queries tracked order data before it
 * opens the first scheduling step.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Web;
using Common.Base.Exceptions;
using Common.Base.Helper;
using Common.Cemento.Enum;
using Xamarin.Forms;
using Device = Xamarin.Forms.Device;
using Xamarin.Essentials;
using Domain.Base.Services.PortalLogin;
using Domain.Cemento.Services;
using  Domain.Services;
using LibraryShared.ViewModels;
using Infraestructure.Base.Repositories.WS;
using Infraestructure.Base.Repositories.Data;
using LibraryShared.ViewModels.CustomViews;
using Domain.Base.Models.Order;
using System.Linq;
using Newtonsoft.Json;
using Prism.Commands;
using Prism.Navigation;
using Domain.Response;
using Common.Cemento.Resources;
using Domain.Cemento.Models;
using LibraryShared.Classes.Dependencies;
using LibraryShared.Enums;
using Domain.Cemento.Coordinator;
using Domain.Cemento.Response;
using Domain.Request.Payment;
using Domain.Request.Schedule;
using Base.Infraestructure.DTO.PaymentPlaceToPay;
using VeldaNix.Cement.Utils.DataParty;
using GlobalConfig = Constants.Base.GlobalConfig;

namespace LibraryOrder.Cement.ViewModels.Pages.EndOrder
{
    public class CementEndOrderPageViewModel : ViewModelBase
    {
        #region -- Campos privaos --
        private IOrderService _orderService;
        private IScheduleService _scheduleService;
        private IProductService _productService;
        private IFirebaseDependency _firebase;
        private IUserRepository _userRepository;
        private IUserPortalLoginService _userPortalLogin;
        private IWebCheckOutPaymentService _webCheckOutService;
        /// <summary>
        /// Set only in OnNavigatedTo when OrderResult is present. The rating, pay and schedule
        /// handlers read it directly, so that navigation must have happened before any of them
        /// runs.
        /// </summary>
        OrderCoordinator _orderCoordinator;
        #endregion

        #region -- Propiedades Públicas --

        /// <summary>
        /// Created once in the constructor. Its GetRatingRequest event is answered by
        /// RatingBinding_GetRatingRequest, which fills the survey request from this page's order
        /// data.
        /// </summary>
        CustomRatingContentViewModel _ratingBindingViewModel;

        public CustomRatingContentViewModel RatingBinding
        {
            get => _ratingBindingViewModel;
            set
            {
                // Each setter in this region returns early when the value is unchanged, so
                // bindings get PropertyChanged only on a real change. Objects are compared with
                // Equals and strings are compared ordinally.
                if (Equals(_ratingBindingViewModel, value))
                    return;
                _ratingBindingViewModel = value;
                OnPropertyChanged();
            }
        }
        
        /// <summary>
        /// Holds display text produced by FormatHelper, not a number. Payment recomputes the
        /// numeric total from the coordinator instead of parsing this.
        /// </summary>
        string _totalPrice;
        public string TotalPrice
        {
            get => _totalPrice;
            set
            {
                if (string.Equals(_totalPrice,value,System.StringComparison.Ordinal))
                    return;
                _totalPrice = value;
                OnPropertyChanged();
            }
        }

        AddOrderResponseModel _orderNumber;
        public AddOrderResponseModel OrderNumber
        {
            get => _orderNumber;
            set
            {
                if (Equals(_orderNumber, value))
                    return;
                _orderNumber = value;
                OnPropertyChanged();
            }
        }

        FormattedString _thanksMessage;
        public FormattedString ThanksMessage
        {
            get => _thanksMessage;
            set
            {
                if (Equals(_thanksMessage, value))
                    return;
                _thanksMessage = value;
                OnPropertyChanged();
            }
        }
        string _sendAcclaration;
        public string SendAcclaration
        {
            get => _sendAcclaration;
            set
            {
                if (string.Equals(_sendAcclaration, value, System.StringComparison.Ordinal))
                    return;
                _sendAcclaration = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Starts true and is overwritten in OnNavigatedTo once the delivery type is known.
        /// </summary>
        bool _scheduleVisibility = true;
        public bool ScheduleVisibility
        {
            get => _scheduleVisibility;
            set
            {
                if (_scheduleVisibility == value)
                    return;
                _scheduleVisibility = value;
                OnPropertyChanged();
            }
        }
        
        /// <summary>
        /// Set to false only after the checkout page has opened without throwing. If payment fails
        /// it stays true, so the user can try again.
        /// </summary>
        private bool _payVisible = true;
        public bool PayVisible
        {
            get => _payVisible;
            private set
            {
                if (_payVisible == value)
                    return;
                _payVisible = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region -- Commands --

        /// <summary>
        /// Each read returns a new DelegateCommand with no CanExecute delegate, so the command
        /// itself never reports itself disabled.
        /// </summary>
        public DelegateCommand PayCommand
        {
            get
            {
                return new DelegateCommand(PayEvent);
            }
        }

        public DelegateCommand MyOrdersCommand
        {
            get
            {
                return new DelegateCommand(MyOrdersEvent);
            }
        }

        public DelegateCommand ScheduleCommand
        {
            get
            {
                return new DelegateCommand(ScheduleEvent);
            }
        }
        /// <summary>
        /// NewOrderCommand and GoBackCommnad both run GoBackEvent, so starting a new order and
        /// going back follow the same navigation path.
        /// </summary>
        public DelegateCommand NewOrderCommand
        {
            get
            {
                return new DelegateCommand(GoBackEvent);
            }
        }

        public DelegateCommand GoBackCommnad
        {
            get
            {
                return new DelegateCommand(GoBackEvent);
            }
        }

        #endregion


        public CementEndOrderPageViewModel(
            INavigationService navigationService,
            IScoreExperienceRepository scoreExperienceRepository,
            IScheduleService scheduleService,
            IProductService productService,
            IUserRepository userRepository,
            IFirebaseDependency firebase,
            IOrderService orderService, 
            IWebCheckOutPaymentService webCheckOutService,
            Base.Infraestructure.Repositories.Data.ITokenRepository tokenRepository,
        IUserPortalLoginService userPortalLogin) : base(navigationService)
        {
            _orderService = orderService;
            _scheduleService = scheduleService;
            _productService = productService;
            _firebase = firebase;
            _userRepository = userRepository;
            _userPortalLogin = userPortalLogin;
            _webCheckOutService = webCheckOutService;
            // The token is read once at construction and handed to the rating view model, together
            // with the base address and relative endpoint it uses for the experience score
            // service.
            RatingBinding = new CustomRatingContentViewModel(scoreExperienceRepository)
            {
                Token = tokenRepository.GetTokenCemento(),
                BaseUrl = "https://api.cement-portal.example/",
                Endpoint = "col/cement/general//api/Qualtrics/QualtricsExperience"
            };
            // The request is built when the rating control asks for it, not here, because no order
            // is known until OnNavigatedTo has run.
            RatingBinding.GetRatingRequest += RatingBinding_GetRatingRequest;
        }

        /// <summary>
        /// The base cleanup runs first, so the order service's DeleteOrder is the last step when
        /// Prism tears this view model down.
        /// </summary>
        public override void Destroy()
        {
            base.Destroy();
            _orderService.DeleteOrder();
        }
        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            // Prism calls Initialize before OnNavigatedTo, so this completed-order analytics event
            // is sent before any order data is read.
            _firebase.SendEvent("Pedidos Cemento", "Pedido completado Cemento");
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);          
            // When ConfirmSchedule is present, all incoming parameters are forwarded to
            // ConfirmSchedulingPage and the order fields keep their earlier values. The navigation
            // result is not inspected.
            if (parameters.ContainsKey("ConfirmSchedule"))
            {
                var result = await NavigationService.NavigateAsync("ConfirmSchedulingPage", parameters);
            }
            else if (parameters.ContainsKey("OrderResult"))
            {
                // OrderResult and OrderCoordinator are read together. The coordinator supplies the
                // total, the delivery type and the accounts that every handler below uses.
                OrderNumber = parameters.GetValue<AddOrderResponseModel>("OrderResult");
                _orderCoordinator = parameters.GetValue<OrderCoordinator>("OrderCoordinator");
                TotalPrice = FormatHelper.FormatPrice(_orderCoordinator.TotalPrice());
                // The message is split into three spans so that only the user's name is bold:
                // plain greeting, bold name, plain confirmation.
                var boldText = new FormattedString();
                boldText.Spans.Add(new Span { Text = "Gracias por tu compra " });
                boldText.Spans.Add(new Span
                {
                    Text = _userPortalLogin.GetUser().Name,
                    FontAttributes = FontAttributes.Bold
                });
                boldText.Spans.Add(new Span { Text = ", tu pedido se ha creado satisfactoriamente." });
                ThanksMessage = boldText;

                // Delivery orders are confirmed by email and have no pickup to schedule, so the
                // schedule option is hidden; a pickup shows the phone lines for arranging it and
                // the schedule option when the service says the order can be scheduled.
                if (_orderCoordinator.DeliveryType.Code == DeliveryTypeEnum.ENTREGA.Code)
                {
                    SendAcclaration = "Enviaremos una notificación de confirmación del pedido a tu correo electrónico.";
                    ScheduleVisibility = false;
                }
                else
                {
                    SendAcclaration = "Comunícate a nuestra línea telefónica 01 8000 000 000 o marca 300 000 00 00 para programar el retiro de tu pedido.";
                    // For a pickup, the order response's ShowAgendaButton alone decides
                    // visibility, so a pickup can still hide scheduling.
                    ScheduleVisibility = OrderNumber.ShowAgendaButton;
                }
            }
        }
        
        /// <summary>
        /// Fills the survey request through the out parameter when the rating control raises
        /// GetRatingRequest. City, address, commerce type and NIT come from the parent account;
        /// codes, name and segments come from the selected account; the email comes from the
        /// current user. Trim throws on a null string, so every trimmed account field must be set.
        /// </summary>
        private void RatingBinding_GetRatingRequest(out ScoreRequestModel requestModel)
        {
            var currentUser = _userRepository.GetCurrentUser();
            var orderCoordinator = _orderCoordinator;
            requestModel  = new ScoreRequestModel
            {
                Data = new ScoreDateModel
                {
                    City = orderCoordinator.AccountParent.Municipality.Trim(),
                    ChildCode = orderCoordinator.Account.Client.Trim(),
                    ParentCode = orderCoordinator.AccountParent.Client.Trim(),
                    Email = currentUser.Email,
                    Address = orderCoordinator.AccountParent.AddresOne.Trim(),
                    Interaction = CementoConstants.InteractionCode,
                    Commerce = orderCoordinator.AccountParent.ClientTypeDescription.Trim(),
                    Nit = orderCoordinator.AccountParent.NIT.Trim(),
                    ChildName = orderCoordinator.Account.Name.Trim(),
                    Order = OrderNumber.SoNumber,
                    Segment = orderCoordinator.Account.Segment.Trim(),
                    Source = CementoConstants.SourceCementoRequest,
                    SubSegment = orderCoordinator.Account.SubSegment.Trim(),
                },
                SurveyId = GlobalConfig.SCHEDULE_CODE_CEMENTO,
            };
        }

        #region private methods

        /// <summary>
        /// Builds the payment request, logs it, asks the checkout service for a payment URL and
        /// opens it. The loading indicator is disposed when the using block ends, even when an
        /// exception leaves it. A GeneralException shows its message in a dialog; any other
        /// exception goes to the shared handler.
        /// </summary>
        private async void PayEvent()
        {
            try
            {
                using (LoadingComponent.Show())
                {
                    // AccountCode and AccountParentCode both take the parent account's trimmed
                    // Client value, so they are always equal.
                    var account = new WebCheckOutPaymentAccountRequest
                    {
                        AccountCode = _orderCoordinator.AccountParent.Client.Trim(),
                        AccountName = _orderCoordinator.AccountParent.Name.Trim(),
                        AccountNIT = _orderCoordinator.AccountParent.NIT.Trim(),
                        AccountParentCode = _orderCoordinator.AccountParent.Client.Trim()
                    };
                    // The IP address comes from the platform service and the device is a fixed
                    // constant. TotalPrice is the coordinator's numeric total, not the formatted
                    // text shown on screen.
                    var placeToPayOrder = new PlaceToPayRequest
                    {
                        IpAddress = GetIpAddress(),
                        OrderNumber = OrderNumber.SoNumber,
                        TotalPrice = _orderCoordinator.TotalPrice(),
                        Device = CementoConstants.XamariniOS,
                        Version = VersionTracking.CurrentBuild,
                    };
                    // The whole payment request is serialized to JSON and sent as a single
                    // analytics property.
                    var paymentSummary = new Dictionary<string, string>
                    {
                        { "PaymentSumary", JsonConvert.SerializeObject(placeToPayOrder) }
                    };
                    Common.Shared.Classes.Helpers.AppCenterAnalyticsHelper.RegisterEvent(Common.Shared.Classes.Helpers.TypeEvent.View, Common.Shared.Classes.Resources.AppCenterLogMessage.GoToPaymentEvent, paymentSummary);
                    // The returned value is used as the URL in both branches below.
                    var paymentToken = await _webCheckOutService.CreatePayment(placeToPayOrder, account);
                    var navigationUrlParameters = new NavigationParameters
                    {
                        { "icon", "Shared.Options.Nav.FAQ" },
                        { "title", "REALIZAR PAGO" },
                        { "url", paymentToken }
                    };

                    // With custom tabs on, the URL opens in the system's preferred browser, tinted
                    // with the app's GreenColor resource. Otherwise it loads in the app's
                    // WebSitePage, using the title and url parameters built above.
                    if (GlobalConfig.IsCustomTabActive)
                    {
                        await Browser.OpenAsync(paymentToken, new BrowserLaunchOptions
                        {
                            LaunchMode = BrowserLaunchMode.SystemPreferred,
                            PreferredToolbarColor = (Color)Application.Current.Resources["GreenColor"]
                        });
                    }
                    else
                    {
                        await NavigationService.NavigateAsync("WebSitePage", navigationUrlParameters);
                    }
                    // Reached only when opening the browser or the page returned without throwing.
                    PayVisible = false;
                }
            }
            catch (GeneralException ex)
            {
                await DialogsComponent.Alert(ex.Message, "Aceptar");
            }
            catch (Exception ex)
            {
                LibraryShared.Classes.Helpers.ExceptionHelper.Handle(ex, this);
            }
        }

        /// <summary>
        /// Goes back with GoToOtherTab set to ConsultHomePage for the page it lands on. On iOS with
        /// custom tabs active it returns to the navigation root; elsewhere it pops the modal stack.
        /// The navigation task is not awaited.
        /// </summary>
        private void MyOrdersEvent()
        {
            var goBackParameters = new NavigationParameters
            {
                { "GoToOtherTab", "ConsultHomePage" }
            };
            if (Device.RuntimePlatform == "iOS" && GlobalConfig.IsCustomTabActive)
                _ = NavigationService.GoBackToRootAsync(goBackParameters);
            else
                _ = NavigationService.GoBackAsync(goBackParameters, useModalNavigation: true);
        }
        /// <summary>
        /// Loads the order's tracking data, then opens the first scheduling step. GeneralException
        /// is shown to the user; other exceptions go to the shared handler.
        /// </summary>
        async void ScheduleEvent()
        {
            try
            {
                using (LoadingComponent.Show())
                {
                    // The request is sent as a URL query string built by reflection in
                    // GetOrderRequestModel.
                    string requestOrderData = GetOrderRequestModel();
                    var mainOrderResponse = await _scheduleService.GetOrdersDataWithFilters(requestOrderData);
                    // Products are looked up by the selected account's Client code, which is
                    // passed untrimmed.
                    ProductListModel products = _productService.GetProducts(_orderCoordinator.Account.Client);
                    IsBusy = true;
                    // Only the first returned order is passed on. An empty result passes the
                    // default value as OrderToSchedule.
                    var parameter = new NavigationParameters
                    {
                        { "OrderToSchedule", mainOrderResponse.FirstOrDefault()},
                        { "AllProducts", products },
                        { "SelectedAccount", _orderCoordinator.Account },
                    };
                    // Navigation is started without awaiting, so the tracking and analytics calls
                    // below run while the page is still opening.
                    _ = NavigationService.NavigateAsync("StepOneSchedulingPage", parameter);
                    LibraryShared.Classes.Helpers.DataPartyHelper.TrackingDataParty(MasterPageEnum.Cement, "StepOneSchedulingPage", "AGENDAMIENTO", DataPartyAccountUtil.GetDataPartyAccountModel(_orderCoordinator.Account));
                    var aditionalInformation = new Dictionary<string, string>();
                    // The order number is JSON-serialized before it is logged as the analytics
                    // property.
                    aditionalInformation.Add("OrderNumber", JsonConvert.SerializeObject(OrderNumber.SoNumber));
                    Common.Shared.Classes.Helpers.AppCenterAnalyticsHelper.RegisterEvent(Common.Shared.Classes.Helpers.TypeEvent.View, Common.Shared.Classes.Resources.AppCenterLogMessage.ViewScheduleOrderEvent, aditionalInformation);                    
                }
            }
            catch (GeneralException ex)
            {
                await DialogsComponent.Alert(ex.Message, "Aceptar");
            }
            catch (Exception ex)
            {
                LibraryShared.Classes.Helpers.ExceptionHelper.Handle(ex, this);
            }
        }
        /// <summary>
        /// Turns each public property of the request into Name=value, URL-encoding the value's
        /// ToString, and joins the pairs with &amp;. Properties whose value is null are left out.
        /// Value-type properties are never null, so they always appear, and booleans render as
        /// True. For example, with NIT 123 and order 456, the result could read
        /// Nit=123&amp;OrderNumber=456&amp;HasTrakingAllOrders=True&amp;UnGroupedLines=True. The
        /// pair order follows GetProperties, which does not promise declaration order.
        /// </summary>
        private string GetOrderRequestModel()
        {
            var request = new OrderComplementaryRequestModel
            {
                Nit = _orderCoordinator.AccountParent.NIT.Trim(),
                OrderNumber = OrderNumber.SoNumber,
                HasTrakingAllOrders = true,
                UnGroupedLines = true
            };

            return string.Join("&",
                                request.GetType().GetProperties()
                                            .Where(p => p.GetValue(request, null) != null)
                            .Select(p => p.Name + "=" + HttpUtility.UrlEncode(p.GetValue(request, null).ToString())).ToArray());
        }
        /// <summary>
        /// Uses the same platform split as MyOrdersEvent but passes no parameters: back to the root
        /// on iOS with custom tabs, otherwise a modal pop.
        /// </summary>
        private void GoBackEvent()
        {
            if (Device.RuntimePlatform == "iOS" && GlobalConfig.IsCustomTabActive)
                _ = NavigationService.GoBackToRootAsync();
            else
                _ = NavigationService.GoBackAsync(useModalNavigation: true);
        }

        /// <summary>
        /// Resolves the platform IIPAddressManager through DependencyService on every call and
        /// returns its address string as it is.
        /// </summary>
        string GetIpAddress()
        {
            var ipAddressTask = DependencyService.Get<IIPAddressManager>().GetIPAddress();
            return ipAddressTask;
        }
        #endregion
    }
}
