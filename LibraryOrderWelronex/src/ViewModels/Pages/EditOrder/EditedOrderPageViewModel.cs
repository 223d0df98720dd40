using LibraryOrder.Welronex.ViewModels.Pages.PlaceOrder;
using Prism.Navigation;

namespace LibraryOrder.Welronex.ViewModels.Pages.EditOrder
{
    public class EditedOrderPageViewModel : OrderResultPageViewModelBase
    {
        public EditedOrderPageViewModel(INavigationService navigationService) : base(navigationService, "EditedOrder")
        {
        }
    }
}
