/*
 * Starts an online payment for an order. The caller sets OrderNumber, OrderValue and
 * SelectedAccount, then calls CreatePayment. That call builds a PlaceToPay request with device
 * data and calls PaymentMade for the order number; only if PaymentMade returns true does it ask
 * the checkout service for a payment URL. A global flag decides whether the URL opens in the
 * system browser or in the app's WebSitePage.
 */
using Domain.Request.Payment;
using Domain.Services;
using LibraryShared.Classes.Components;
using LibraryShared.Classes.Dependencies;
using Prism;
using Prism.Navigation;
using Prism.Unity;
using System.Threading.Tasks;
using Unity;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LibraryShared.Classes.Services
{
    public class PayOnLineService
    {
        private readonly IWebCheckOutPaymentService _webCheckOut;
        private readonly INavigationService _navigationService;

        public string OrderValue { get; set; }
        public Base.Infraestructure.DTO.PaymentPlaceToPay.WebCheckOutPaymentAccountRequest SelectedAccount { get; set; }
        public string OrderNumber { get; set; }
        private PlaceToPayRequest _placeTopayRequest;
        protected IDialogsComponent DialogsComponent { get; private set; } = PrismApplicationBase.Current.Container.GetContainer().Resolve<IDialogsComponent>();

        /// <summary>
        /// The caller's handler is attached to the checkout service's ShowMessage event so its
        /// messages reach the caller. The handler is not detached in this class.
        /// </summary>
        public PayOnLineService(IWebCheckOutPaymentService webCheckOut, INavigationService navigationService, Domain.Services.ShowMessageHandler messageEvent)
        {
            _webCheckOut = webCheckOut;
            _webCheckOut.ShowMessage += messageEvent;
            _navigationService = navigationService;
        }

        public async Task CreatePayment(bool isPaymentInvoice = false)
        {
            // A null or unparsable OrderValue leaves value at 0, and that 0 is sent as TotalPrice.
            // Parsing follows the current culture.
            double.TryParse(OrderValue, out double value);
            var ip = DependencyService.Get<IIPAddressManager>();

            // The request is kept in a field because SendPayment reads it after the PaymentMade
            // check.
            _placeTopayRequest = new PlaceToPayRequest
            {
                IpAddress = ip.GetIPAddress(),
                OrderNumber = OrderNumber,
                TotalPrice = value,
                Device = DeviceInfo.Platform.ToString(),
                Version = VersionTracking.CurrentVersion
            };

            var responsePaymentMade = await _webCheckOut.PaymentMade(OrderNumber);
            if (responsePaymentMade)
                await SendPayment(isPaymentInvoice);
        }

        async Task SendPayment(bool isPaymentInvoice)
        {
            var url = await _webCheckOut.CreatePayment(_placeTopayRequest, SelectedAccount, isPaymentInvoice);
            var navegationParams = new NavigationParameters();
            navegationParams.Add("url", url);

            // When the flag is on, the URL opens in the system browser with its toolbar tinted by
            // the GreenColor resource, and the navigation parameters go unused. Otherwise
            // WebSitePage receives the URL under the key url.
            if (global::Constants.Base.GlobalConfig.IsCustomTabActive)
            {
                await Browser.OpenAsync(url, new BrowserLaunchOptions()
                {
                    LaunchMode = BrowserLaunchMode.SystemPreferred,
                    PreferredToolbarColor = (Color)Application.Current.Resources["GreenColor"]
                });
            }
            else
            {
                await _navigationService.NavigateAsync("WebSitePage", navegationParams);
            }
        }
    }
}
