/*
 * Drives the cement home tab, turning three button commands into tab switches or a navigation to
 * the contact page, each after logging an analytics event. On Initialize it subscribes to
 * SelectHomeCementTabEvent, and whenever that event is published it fetches the landing-section
 * general alert and shows it as a modal. The subscription token is static, so every instance of
 * this view model shares it.
 */
using System;
using Common.Base.Enum.Alerts;
using Common.Shared.Classes.Helpers;
using Common.Shared.Classes.Resources;
using Domain.Base.Services;
using Domain.Cemento.Services;
using VeldaNix.Cement;
using LibraryShared.Classes.Events;
using LibraryShared.ViewModels;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Prism.Navigation.TabbedPages;

namespace LibraryComplement.Cement.ViewModels.Pages.CementHome
{
    public class CementHomePageViewModel : ViewModelBase
    {
        #region Services
        private readonly IAlertsService _alertsService;
        private readonly IEventAggregator _eventAggregator;
        #endregion
        #region Suscription Tokens
        /// <summary>
        /// Static, so it is shared by all instances; the Contains check in Initialize uses it so
        /// that, while the stored subscription is still registered, later instances do not add a
        /// second HomeTabSelected handler.
        /// </summary>
        private static SubscriptionToken _subscriptionToken;
        #endregion


        public DelegateCommand GoPlaceOrderCommand { get; set; }
        public DelegateCommand GoMyOrdersCommand { get; set; }
        public DelegateCommand GoContactUsCommand { get; set; }

        public CementHomePageViewModel(INavigationService navigationService,
            IEventAggregator eventAggregator, IAlertsService alertsService) : base(navigationService)
        {
            _alertsService = alertsService;
            _eventAggregator = eventAggregator;
            GoPlaceOrderCommand = new DelegateCommand(GoPlaceOrderCommandExecute);
            GoMyOrdersCommand = new DelegateCommand(GoMyOrdersCommandExecute);
            GoContactUsCommand = new DelegateCommand(GoContactUsCommandExecute);
        }

        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            // Initialize can run more than once across page instances. Without this check, each
            // run would add another handler, and one publish would open several alert modals.
            if(!_eventAggregator.GetEvent<SelectHomeCementTabEvent>().Contains(_subscriptionToken))
            {
                _subscriptionToken = _eventAggregator.GetEvent<SelectHomeCementTabEvent>().Subscribe(HomeTabSelected);
            }
        }

        async void GoPlaceOrderCommandExecute()
        {
            AppCenterAnalyticsHelper.RegisterEvent(TypeEvent.Event, AppCenterLogMessage.AddOrderSelectEvent);
            // SelectTabAsync switches to a sibling tab of the current tabbed page by name rather
            // than pushing a new page.
            await NavigationService.SelectTabAsync("CementStepOnePage");
        }

        async void GoMyOrdersCommandExecute()
        {
            AppCenterAnalyticsHelper.RegisterEvent(TypeEvent.Event, AppCenterLogMessage.ConsultOrderSelectEvent);
            await NavigationService.SelectTabAsync("ConsultHomePage");
        }

        async void GoContactUsCommandExecute()
        {
            AppCenterAnalyticsHelper.RegisterEvent(TypeEvent.Event, AppCenterLogMessage.ContactUsSelectEvent);
            // The absolute URI starts with "/", so the navigation stack is rebuilt from the root
            // CementMainPage instead of pushing onto the current stack.
            await NavigationService.NavigateAsync("/CementMainPage/NavigationPage/ContactUsPage");
        }

        /// <summary>
        /// Runs on each publish of SelectHomeCementTabEvent. Being async void, any fault must be
        /// caught here, so the catch shows the exception message in a dialog.
        /// </summary>
        private async void HomeTabSelected()
        {
            try
            {
                var alert = await _alertsService.GetGeneralAlerts(AlertSectionEnum.Landing);

                // An inactive alert shows nothing.
                if (!alert.AlertState)
                    return;

                // ModalTypeID picks the modal layout: 1 shows text only, 2 shows the image with
                // empty text, and 3 or 4 show both text and image. Any other value shows no modal.
                switch (alert.ModalTypeID)
                {
                    case 2:
                        DialogsComponent.MirelorAlert(string.Empty, alert.ModalImageURL);
                        break;
                    case 3:
                    case 4:
                        DialogsComponent.MirelorAlert(alert.ModalText, alert.ModalImageURL);
                        break;
                    case 1:
                        DialogsComponent.MirelorAlert(alert.ModalText);
                        break;
                }
            }
            catch (Exception ex)
            {
                await DialogsComponent.Alert(ex.Message);
            }
        }
    }
}
