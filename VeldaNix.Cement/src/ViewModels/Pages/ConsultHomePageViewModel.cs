/*
 * Backs the cement order-consultation home page: it starts on the orders view, sends the user to
 * the order-number, month or today query pages, and logs an analytics event for each. It also
 * reacts to two aggregator events. A tab-selection event fetches the general alert for the
 * consults section and shows it as a dialog whose form depends on the alert's modal type. An
 * order-number event returns to the navigation root, then opens the order-number page with that
 * number passed as a parameter.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Common.Base.Enum.Alerts;
using Domain.Base.Response.Alerts;
using Domain.Cemento;
using Domain.Cemento.Response.Payment;
using Domain.Cemento.Services;
using VeldaNix.Cement.Views.Partials;
using LibraryShared.Classes.Dependencies;
using LibraryShared.Classes.Events;
using LibraryShared.Classes.Helpers;
using LibraryShared.ViewModels;
using Prism.Commands;
using Prism.Navigation;
using Prism.Events;
using Xamarin.Forms;

namespace VeldaNix.Cement.ViewModels.Pages
{
    public class ConsultHomePageViewModel : ViewModelBase
    {
        #region Dependenciess

        private readonly IEventAggregator _eventAgregator;
        private readonly IAlertsService _alertsService;
        private readonly IFirebaseDependency _firebaseDependency;
        #endregion

        #region Properties

        private ConsultPurseResponseModel purse;
        public ConsultPurseResponseModel Purse
        {
            get => purse;
            set
            {
                if (Equals(purse, value))
                    return;
                purse = value;
                OnPropertyChanged(nameof(Purse));
            }
        }

        private List<ConsultAdvanceResponseModel> advancedPurse;
        public List<ConsultAdvanceResponseModel> AdvancedPurse
        {
            get => advancedPurse;
            set
            {
                if (Equals(AdvancedPurse, value))
                    return;
                advancedPurse = value;
                OnPropertyChanged(nameof(AdvancedPurse));
            }
        }

        /// <summary>
        /// Starts as an empty collection, so bindings read a non-null list until another collection
        /// is assigned.
        /// </summary>
        private ObservableCollection<PaymentHistoryModel> _paymentList = new ObservableCollection<PaymentHistoryModel>();
        public ObservableCollection<PaymentHistoryModel> PaymentList
        {
            get => _paymentList;
            set
            {
                if (Equals(PaymentList, value))
                    return;
                SetProperty(ref _paymentList, value);
            }
        }

        /// <summary>
        /// Static, so every instance of this view model shares the one token; the constructor uses
        /// it to keep a single handler on the tab-selection event across instances.
        /// </summary>
        private static SubscriptionToken _subscriptionToken;

        private string _orderNumber;
        public string OrderNumber
        {
            get
            {
                return this._orderNumber;
            }
            set
            {
                // Ordinal comparison, so strings that differ only in case or under culture rules
                // still count as a change and raise notification.
                if (string.Equals(_orderNumber, value, StringComparison.Ordinal))
                    return;
                SetProperty(ref _orderNumber, value);
            }
        }

        private string _orderValue;
        public string OrderValue
        {
            get
            {
                return this._orderValue;
            }
            set
            {
                if (string.Equals(_orderValue, value, StringComparison.Ordinal))
                    return;
                SetProperty(ref _orderValue, value);
            }
        }

        /// <summary>
        /// The constructor points this at OrdersView, so the page opens on the orders view.
        /// </summary>
        private ContentView currentView;

        public ContentView CurrentView
        {
            get => currentView;
            set
            {
                if (Equals(currentView, value))
                    return;
                currentView = value;
                OnPropertyChanged(nameof(CurrentView));
            }
        }
        private ConsultOrdersView ordersView;

        public ConsultOrdersView OrdersView
        {
            get => ordersView;
            set
            {
                if (Equals(ordersView, value))
                    return;
                ordersView = value;
                OnPropertyChanged(nameof(OrdersView));
            }
        }

        private PaymentHistoryView paymentHistoryView;

        public PaymentHistoryView PaymentHistoryView
        {
            get => paymentHistoryView;
            set
            {
                if (Equals(paymentHistoryView, value))
                    return;
                paymentHistoryView = value;
                OnPropertyChanged(nameof(PaymentHistoryView));
            }
        }

        private BagStatusView bagStatusView;
        public BagStatusView BagStatusView
        {
            get => bagStatusView;
            set
            {
                if (Equals(bagStatusView, value))
                    return;
                bagStatusView = value;
                OnPropertyChanged(nameof(BagStatusView));
            }
        }

        #endregion

        #region Command

        /// <summary>
        /// Each read of these properties builds a new DelegateCommand wrapping an async lambda.
        /// Execute returns at the first await and the delegate finishes on its own.
        /// </summary>
        public ICommand GoToOrderNumberCommand => new DelegateCommand(async () => await GoToOrderNumberCommandDelegate());
        public ICommand GoToMonthCommand => new DelegateCommand(async () => await GoToMonthCommandDelegate());
        public ICommand GoTodayCommand => new DelegateCommand(async () => await GoTodayCommandDelegate());

        #endregion

        #region Navigation

        public NavigationMode NavigationMode { get; set; }

        #endregion

        #region Constructor

        public ConsultHomePageViewModel(INavigationService navigationService, IEventAggregator evenAgregator
            , IAlertsService alertsService
            , IFirebaseDependency firebaseDependency) : base(navigationService)
        {
            _eventAgregator = evenAgregator;
            _alertsService = alertsService;
            _firebaseDependency = firebaseDependency;

            OrdersView = new ConsultOrdersView();
            CurrentView = OrdersView;

            // This subscription is made on every construction and no token is kept, unlike the tab
            // event below, so each instance adds its own handler for order-number requests.
            _eventAgregator.GetEvent<ConsultOrderByNumberEvent>().Subscribe(ConsultOrderByNumberEvent);

            // Subscribes again only when no token exists yet or the event no longer holds the
            // stored one. A second instance therefore adds no second alert handler, and the
            // handler stays bound to whichever instance subscribed.
            if (_subscriptionToken == null || !_eventAgregator.GetEvent<SelectOrderQueryCementTabEvent>().Contains(_subscriptionToken))
            {
                _subscriptionToken = _eventAgregator.GetEvent<SelectOrderQueryCementTabEvent>().Subscribe(QueryTabSelected);
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Runs as async void from the event, so it catches every exception itself and shows the
        /// message in an alert with an "Aceptar" button.
        /// </summary>
        private async void QueryTabSelected()
        {
            try
            {
                using (LoadingComponent.Show())
                {
                    // The loading indicator stays up while the alert is fetched and the dialog
                    // call is made; nothing is shown when AlertState is false.
                    var alert = await _alertsService.GetGeneralAlerts(AlertSectionEnum.Consults);

                    if (alert.AlertState)
                    {
                        // Image shows only the picture with empty text, the two closing variants
                        // show text and picture, and Text shows text with a null image. Any other
                        // type ID matches no case, so no dialog appears.
                        switch (alert.ModalTypeID)
                        {
                            //2	Alerta Con Imagen
                            case (int)Common.Base.Enum.Alerts.ModalTypeEnum.Image:
                                DialogsComponent.MirelorAlert(string.Empty, alert.ModalImageURL);
                                break;
                            //3	Alerta Con Imagen Cerrar Automatico
                            //4	Alerta Con Imagen Cerrar Click usuario
                            case (int)Common.Base.Enum.Alerts.ModalTypeEnum.AutoClosingImage:
                            case (int)Common.Base.Enum.Alerts.ModalTypeEnum.ImageAlertOnCloseByUser:
                                DialogsComponent.MirelorAlert(alert.ModalText, alert.ModalImageURL);
                                break;
                            //1	Alerta con Texto 
                            case (int)Common.Base.Enum.Alerts.ModalTypeEnum.Text:
                                DialogsComponent.MirelorAlert(alert.ModalText, null);
                                break;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                await DialogsComponent.Alert(exception.Message, "Aceptar");
            }
        }
        private async Task GoToOrderNumberCommandDelegate()
        {
            try
            {
                using (this.LoadingComponent.Show())
                {
                    var response = await NavigationService.NavigateAsync("OrderNumberPage");
                    // Sent only after NavigateAsync returns without throwing; an exception skips
                    // it and goes to ExceptionHelper.Handle.
                    _firebaseDependency.SendEvent("Consulta pedidos Cemento", "Consulta pedidos por número Cemento");
                }
            }
            catch (Exception exception)
            {
                await ExceptionHelper.Handle(exception, this);
            }
        }
        private async Task GoToMonthCommandDelegate()
        {
            try
            {
                using (this.LoadingComponent.Show())
                {
                    var response = await NavigationService.NavigateAsync("MonthPage");
                    _firebaseDependency.SendEvent("Consulta pedidos Cemento","Consulta pedidos por fecha Cemento");
                }
            }
            catch (Exception exception)
            {
                await ExceptionHelper.Handle(exception, this);
            }
        }
        private async Task GoTodayCommandDelegate()
        {
            await NavigationService.NavigateAsync("TodayPage");
            _firebaseDependency.SendEvent("Consulta pedidos Cemento","Consulta pedidos hoy");
        }

        /// <summary>
        /// Handler for ConsultOrderByNumberEvent; it receives the order number chosen elsewhere.
        /// Going back to the root first makes the order-number page open directly over the root
        /// instead of stacking on the current page. The number reaches that page under the
        /// "OrderNumberSelected" key.
        /// </summary>
        private async void ConsultOrderByNumberEvent(string orderNumber)
        {
            await NavigationService.GoBackToRootAsync();
            
            var parameters = new NavigationParameters
            {
                {"OrderNumberSelected", orderNumber}
            };

            await NavigationService.NavigateAsync("OrderNumberPage", parameters);
        }
        #endregion
    }
}
