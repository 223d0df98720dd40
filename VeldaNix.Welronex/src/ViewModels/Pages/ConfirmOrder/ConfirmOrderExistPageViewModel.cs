/*
 * View model for a page that confirms an existing order. OnNavigatedTo takes the order from the
 * "OrderModel" navigation parameter and SetData builds the title and a formatted description from
 * its header. OnNavigatedTo has to run before either command, because both the confirm flow and
 * SetData read OrderSelected.Header. ConfirmCommand validates the order and calls
 * IOrderService.ConfirmOrder with the typed comments while a loader shows. It then shows a success
 * alert and goes back with a Reload flag. Service errors that mention a block get a fixed message,
 * other controlled errors show their own message, and anything else goes to ExceptionHelper.
 */
using System;
using System.Globalization;
using Common.Base.Exceptions;
using Domain.Welronexo.Models.Order.Consult;
using Domain.Welronexo.Services;
using LibraryShared.Classes.Helpers;
using LibraryShared.ViewModels;
using Prism.Commands;
using Prism.Navigation;
using Xamarin.Forms;

namespace VeldaNix.Welronex.ViewModels.Pages.ConfirmOrder
{
    public class ConfirmOrderExistPageViewModel: ViewModelBase
    {
        /// <summary>
        /// Used only by the confirm flow.
        /// </summary>
        private IOrderService _orderService;
        private string _confirmTitle;
        private FormattedString _confirmDescription;
        private string _comments;
        private OrderModel _orderSelected;
        
        /// <summary>
        /// string.Equals compares ordinally, so an identical title raises no change notification.
        /// </summary>
        public string ConfirmTitle
        {
            get => _confirmTitle;
            set
            {
                if (string.Equals(_confirmTitle, value))
                    return;
                _confirmTitle = value;
                OnPropertyChanged(nameof(ConfirmTitle));
            }
        }
        
        public FormattedString ConfirmDescription
        {
            get => _confirmDescription;
            set
            {
                if (Equals(_confirmDescription, value))
                    return;
                _confirmDescription = value;
                OnPropertyChanged(nameof(ConfirmDescription));
            }
        }

        /// <summary>
        /// Bound from the page and passed to ConfirmOrder as it is, so it stays null if the user
        /// never types anything.
        /// </summary>
        public string Comments
        {
            get => _comments;
            set
            {
                if (string.Equals(_comments, value))
                    return;
                _comments = value;
                OnPropertyChanged(nameof(Comments));
            }
        }
        
        public DelegateCommand CloseCommand { get; }
        public DelegateCommand ConfirmCommand { get; }

        /// <summary>
        /// The private setter means only OnNavigatedTo can replace the order.
        /// </summary>
        public OrderModel OrderSelected
        {
            get => _orderSelected;
            private set
            {
                if (Equals(_orderSelected, value))
                    return;
                _orderSelected = value;
                OnPropertyChanged(nameof(OrderSelected));
            }
        }

        public ConfirmOrderExistPageViewModel(
            INavigationService navigationService,
            IOrderService orderService) : base(navigationService)
        {
            _orderService = orderService;

            CloseCommand = new DelegateCommand(CloseCommandExecute);
            ConfirmCommand = new DelegateCommand(ConfirmCommandExecute);
        }

        /// <summary>
        /// SetData runs whether or not the key is present, so without it the page is built from the
        /// order already held.
        /// </summary>
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            if (parameters.ContainsKey("OrderModel"))
            {
                OrderSelected = parameters.GetValue<OrderModel>("OrderModel");
            }
            
            SetData();
        }
        
        /// <summary>
        /// A failed validation returns before the service call and shows the message that Validate
        /// gives back.
        /// </summary>
        private async void ConfirmCommandExecute()
        {
            if (!OrderSelected.Validate(3, out var errorMessage))
            {
                await DialogsComponent.Alert(errorMessage, "Aceptar", null);
                return;
            }

            try
            {
                // The using block hides the loader once ConfirmOrder finishes or throws, so it is
                // gone before any dialog appears.
                using (IDisposable loader = LoadingComponent.Show())
                {
                    await _orderService.ConfirmOrder(Comments, OrderSelected);
                }

                // Only the casing comes from es-CO: ToString uses the current culture, then
                // ToLower and ToTitleCase turn a month such as "MARZO" into "Marzo".
                TextInfo myTI = new CultureInfo("es-CO", false).TextInfo;

                string date = OrderSelected.Header.Date.ToString("MMMM dd yyyy");
                date = myTI.ToTitleCase(date.ToLower());

                await DialogsComponent.Alert($"El pedido " +
                                             $"{OrderSelected.Header.OrderNumber} programado " +
                                             $"para {date} " +
                                             $"a las {OrderSelected.Header.InitHour} horas " +
                                             $"ha sido confirmado exitosamente", "Aceptar", null);

                // Unlike CloseCommand, a successful confirm sends Reload = true back to the page
                // being returned to.
                NavigationParameters navigationParameters = new NavigationParameters();
                navigationParameters.Add("Reload", true);
                await NavigationService.GoBackAsync(navigationParameters);
            }
            catch (WsControlledErrorException wex)
            {
                // The message is checked for null first, and ToUpper makes the "BLOCK" match
                // case-insensitive, so "Blocked" also matches.
                if (wex.Message != null && wex.Message.ToUpper().Contains("BLOCK"))
                {
                    DialogsComponent.Alert("Este pedido está siendo utilizado por el centro de programación. \nPor favor intenta más tarde.", "Aceptar", null);
                }
                else
                {
                    DialogsComponent.Alert(wex.Message, "Aceptar", null);
                }
            }
            catch (Exception ex)
            {
                ExceptionHelper.Handle(ex, this);
            }
        }

        /// <summary>
        /// Goes back with no parameters, so the previous page gets no Reload flag.
        /// </summary>
        private void CloseCommandExecute()
        {
            NavigationService.GoBackAsync();
        }

        /// <summary>
        /// The description shows the date as MM/dd/yyyy, while the success alert spells out the
        /// month name.
        /// </summary>
        private void SetData()
        {
            ConfirmDescription = new FormattedString
            {
                Spans =
                {
                    new Span() {Text = "Se confirmará el pedido "},
                    new Span() {Text = OrderSelected.Header.OrderNumber, FontAttributes = FontAttributes.Bold, FontSize = 14},
                    new Span() {Text = "\nprogramado para el día "},
                    new Span() {Text = OrderSelected.Header.Date.ToString("MM/dd/yyyy"), FontAttributes = FontAttributes.Bold, FontSize = 14},
                    new Span() {Text = "\na las "},
                    new Span() {Text = OrderSelected.Header.InitHour, FontAttributes = FontAttributes.Bold, FontSize = 14},
                }
            };
            
            ConfirmTitle = $"CONFIRMAR PEDIDO \nNO. {OrderSelected.Header.OrderNumber}";
        }
    }
}
