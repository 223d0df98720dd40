/*
 * Drives a page for cancelling an order that arrives through navigation. Initialize stores the
 * order, has the order service validate it and load the cancellation causes, then builds the
 * display text. The cause button opens a selection popup with those causes, and the chosen cause
 * comes back through OnNavigatedTo. Confirm validates the order, asks the service to cancel it
 * with the comments and cause, shows a success alert, and navigates back with a "Reload" flag.
 * Failures become alerts or go to ExceptionHelper.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Common.Base.Exceptions;
using Domain.Welronexo.Models.Order.Consult;
using Domain.Welronexo.Services;
using LibraryShared.Classes.Helpers;
using LibraryShared.ViewModels;

using Prism.Commands;
using Prism.Navigation;
using Xamarin.Forms;

namespace VeldaNix.Welronex.ViewModels.Pages.CancelOrder
{
    public class CancelOrderPageViewModel : ViewModelBase
    {
        /// <summary>
        /// Built in Initialize from the service's OrderCancelCauses after GetOrderCancelCauses
        /// completes, and handed to the popup. It stays null if loading failed.
        /// </summary>
        public ObservableCollection<OrderCancelCausesModel> _causesList;

        //VARIABLES Y HANDLERS
        IOrderService _orderService;
        /// <summary>
        /// Set only when the popup returns a cause, and passed to CancelOrder. It stays null if the
        /// user confirms without picking one.
        /// </summary>
        OrderCancelCausesModel _orderCauseSelected;
        string _bombRequired;
        string _comments;
        FormattedString _cancelDescription;
        string _cancelTitle;
        OrderModel _orderSelected;
        string _selectedCause;

        #region --- Public properties ---
        public DelegateCommand CloseCommand { get; }
        public string BombRequired
        {
            get => _bombRequired;
            private set => SetProperty(ref _bombRequired, value);
        }

        public string Comments
        {
            get => _comments;
            set => SetProperty(ref _comments, value);
        }

        public DelegateCommand ConfirmCommand { get; }

        public FormattedString CancelDescription
        {
            get => _cancelDescription;
            private set => SetProperty(ref _cancelDescription, value);
        }

        public string CancelTitle
        {
            get => _cancelTitle;
            private set => SetProperty(ref _cancelTitle, value);
        }

        public DelegateCommand SelecCauseCommand { get; }
        public string SelectedCause
        {
            get => _selectedCause;
            set => SetProperty(ref _selectedCause, value);
        }

        public OrderModel OrderSelected
        {
            get => _orderSelected;
            private set => SetProperty(ref _orderSelected, value);
        }
        #endregion --- Public properties ---
        public CancelOrderPageViewModel(INavigationService navigationService, IOrderService orderService) : base(navigationService)
        {
            _orderService = orderService;

            // Placeholder text shown until OnNavigatedTo replaces it with the chosen cause's
            // description.
            SelectedCause = "Seleccionar";
            
            CloseCommand = new DelegateCommand(CloseCommandExecute);

            ConfirmCommand = new DelegateCommand(ConfirmCommandExecute);

            SelecCauseCommand = new DelegateCommand(SelectCauseCommandExecute);
        }

        /// <summary>
        /// Because this is async void, callers do not wait for it. The two service calls run in
        /// order inside the loading indicator. SetData runs after the try block even when a call
        /// threw, so it depends on OrderSelected having been supplied.
        /// </summary>
        public async override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            if (parameters.ContainsKey("OrderModel"))
            {
                OrderSelected = parameters.GetValue<OrderModel>("OrderModel");
            }
            try
            {
                using (LoadingComponent.Show())
                {
                    await _orderService.ValidatePayBomb(OrderSelected);
                    await _orderService.GetOrderCancelCauses();
                    // Takes a snapshot of the service's causes at this moment. Later changes in
                    // the service do not reach this list.
                    _causesList = new ObservableCollection<OrderCancelCausesModel>(_orderService.OrderCancelCauses);
                }
            }
            catch (Exception ex)
            {
                ExceptionHelper.Handle(ex, this);
            }

            SetData();
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            // The selection popup returns the chosen cause under the "SelectedAccount" key, even
            // though it holds a cancellation cause.
            if (parameters.ContainsKey("SelectedAccount"))
            {
                _orderCauseSelected = parameters.GetValue<OrderCancelCausesModel>("SelectedAccount");
                SelectedCause = _orderCauseSelected.Description;
            }
        }

        async void SelectCauseCommandExecute()
        {
            var parameters = new NavigationParameters
            {
                { "AccountList", _causesList },
                { "ShowSearch", false }
            };
            // The popup reads the causes from "AccountList". "ShowSearch" set to false hides its
            // search box.
            await NavigationService.NavigateAsync("SelectAccountPopupPage", parameters);
        }

        async void ConfirmCommandExecute()
        {
            string validationMessage;
            // Returning early on a failed validation keeps the cancel request from ever reaching
            // the service.
            if (!OrderSelected.Validate(3, out validationMessage))
            {
                await DialogsComponent.Alert(validationMessage, "Aceptar", null);
                return;
            }

            try
            {
                using (LoadingComponent.Show())
                {
                    await _orderService.CancelOrder(Comments, _orderCauseSelected, OrderSelected);
                }

                // The date is formatted with the current culture, then lower-cased and title-cased
                // with es-CO rules. ToTitleCase leaves all-capital words alone, which is why the
                // text is lowered first. Example: "marzo 05 2024" becomes "Marzo 05 2024".
                var textInfo = new CultureInfo("es-CO", false).TextInfo;
                var dateString = OrderSelected.Header.Date.ToString("MMMM dd yyyy");
                dateString = textInfo.ToTitleCase(dateString.ToLower());

                await DialogsComponent.Alert(
                    string.Format("El pedido {0} programado para {1} a las {2} horas ha sido cancelado exitosamente", OrderSelected.Header.OrderNumber, dateString, OrderSelected.Header.InitHour),
                    "Aceptar",
                    null);

                var parameters = new NavigationParameters
                {
                    {"Reload", true}
                };

                // The "Reload" parameter lets the previous page see that an order was cancelled.
                await NavigationService.GoBackAsync(parameters);
            }
            catch (WsControlledErrorException ex)
            {
                // A controlled service error whose message contains "BLOCK", in any letter case,
                // gets a fixed "order in use, try later" message. Any other message is shown as
                // the service sent it. These alerts are not awaited.
                if (ex.Message != null && ex.Message.ToUpper().Contains("BLOCK"))
                {
                    DialogsComponent.Alert("Este pedido está siendo utilizado por el centro de programación. \nPor favor intenta más tarde.", "Aceptar", null);
                    return;
                }
                DialogsComponent.Alert(ex.Message, "Aceptar", null);
            }
            catch (Exception ex)
            {
                ExceptionHelper.Handle(ex, this);
            }
        }


        void CloseCommandExecute()
        {
            // Goes back without parameters, so the previous page gets no "Reload" flag.
            NavigationService.GoBackAsync();
        }

        #region --- Private methods ---

        void SetData()
        {
            // The bomb text comes from the first detail line only, in upper case. First throws if
            // the order has no details.
            BombRequired = OrderSelected.Details.First().BombString.ToUpper();
            // Quantity, date and hour are set as bold 14-point spans between plain text. The date
            // uses MM/dd/yyyy here, unlike the month-name format in the success alert.
            CancelDescription = new FormattedString
            {
                Spans =
                {
                    new Span { Text = "Estas cancelando " },
                    new Span { Text = $"{OrderSelected.Header.TotalOrderQuantity} m3 ", FontAttributes = FontAttributes.Bold, FontSize = 14 },
                    new Span { Text = "programados para el día " },
                    new Span { Text = $"{OrderSelected.Header.Date.ToString("MM/dd/yyyy")}", FontAttributes = FontAttributes.Bold, FontSize = 14 },
                    new Span { Text = " a las " },
                    new Span { Text = $"{OrderSelected.Header.InitHour} horas", FontAttributes = FontAttributes.Bold, FontSize = 14 }
                }
            };
            // The line break puts the order number on a second line of the title.
            CancelTitle = $"CANCELAR PEDIDO \nNO. {OrderSelected.Header.OrderNumber}";
        }
        #endregion --- Private methods ---
    }
}
