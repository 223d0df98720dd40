/*
 * Handles a contingency for the cement module by logging an operational-error event, deleting the
 * current order through the injected order service, and then resetting navigation to the cement
 * container page.
 */
using Common.Shared.Classes.Helpers;
using Common.Shared.Classes.Resources;
using Domain.Cemento.Services;
using LibraryShared.Classes.Dependencies;
using Prism.Navigation;

namespace LibraryBase.Cement.Classes.DependencyClients
{
    public class CementClient : ICementoDependency
    {
        private IOrderService _order;
        private INavigationService _navigationService;

        public CementClient(IOrderService order, INavigationService navigationService)
        {
            _order = order;
            _navigationService = navigationService;
        }

        public void ActivateContingency()
        {
            AppCenterAnalyticsHelper.RegisterEvent(Common.Shared.Classes.Helpers.TypeEvent.OperationalError, AppCenterLogMessage.ContingencyActive);
            _order.DeleteOrder();
            // The leading slash makes this an absolute URI, so Prism replaces the whole navigation
            // stack with this page chain instead of pushing onto it.
            _navigationService.NavigateAsync($"/CementMainPage/NavigationPage/CementContainerPage");
        }
    }
}
