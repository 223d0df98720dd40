using Domain.Welronexo.Models;
using Domain.Welronexo.Models.Order.Consult;
using LibraryShared.ViewModels;
using Prism.Navigation;

namespace LibraryOrder.Welronex.ViewModels.Pages.EditOrder
{
    /// <summary>
    /// Shows the order and the project it was opened with ("Order", "SelectedAccount"). The first
    /// commit holds no code for editing a welronexe order, so nothing is changed here.
    /// </summary>
    public class EditOrderPageViewModel : ViewModelBase
    {
        private OrderModel _order;
        public OrderModel Order
        {
            get => _order;
            set => SetProperty(ref _order, value);
        }

        private AccountModel _selectedAccount;
        public AccountModel SelectedAccount
        {
            get => _selectedAccount;
            set => SetProperty(ref _selectedAccount, value);
        }

        public EditOrderPageViewModel(INavigationService navigationService) : base(navigationService)
        {
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            if (parameters.TryGetValue("Order", out OrderModel order))
                Order = order;
            if (parameters.TryGetValue("SelectedAccount", out AccountModel account))
                SelectedAccount = account;
        }
    }
}
