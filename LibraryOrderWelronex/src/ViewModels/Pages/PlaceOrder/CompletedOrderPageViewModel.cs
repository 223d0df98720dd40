using Prism.Navigation;

namespace LibraryOrder.Welronex.ViewModels.Pages.PlaceOrder
{
    public class CompletedOrderPageViewModel : OrderResultPageViewModelBase
    {
        public CompletedOrderPageViewModel(INavigationService navigationService) : base(navigationService, "CompletedOrder")
        {
        }
    }
}
