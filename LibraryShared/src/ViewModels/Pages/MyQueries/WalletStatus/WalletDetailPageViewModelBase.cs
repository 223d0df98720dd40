/*
 * Loads the wallet detail shown on a page each time the page is navigated to. OnNavigatedTo runs
 * the base handling, then the subclass hook ImplementOnNavigatedTo with the same parameters, then
 * awaits the subclass's GetWalletDetail under a loading indicator and stores the result in Purse.
 * A failed fetch is passed to ExceptionHelper.Handle with this view model. Subclasses supply the
 * fetch, the hook and IsMasiveClient.
 */
using LibraryShared.Classes.Extensions;
using LibraryShared.Classes.Helpers;
using LibraryShared.ViewModels.Domain.WalletStatus;
using Prism.Commands;
using Prism.Navigation;
using Rg.Plugins.Popup.Pages;
using System;
using System.Threading.Tasks;

namespace LibraryShared.ViewModels.Pages.MyQueries.WalletStatus
{
    public abstract class WalletDetailPageViewModelBase : ViewModelBase
    {
        private WalletDetailViewModel _purse;
        public WalletDetailViewModel Purse
        {
            get => _purse;
            set
            {
                // Returning early on an equal value means bindings are notified only when the
                // reference or value really changes.
                if (Equals(_purse, value)) return;
                _purse = value;
                OnPropertyChanged(nameof(Purse));
            }
        }
        private object _accountSelected;
        public object AccountSelected
        {
            get => _accountSelected;
            set
            {
                if (Equals(_accountSelected, value)) return;
                _accountSelected = value;
                OnPropertyChanged(nameof(AccountSelected));
            }
        }
        public abstract bool IsMasiveClient { get; }

        public WalletDetailPageViewModelBase(INavigationService navigationService)
            : base(navigationService)
        {
            
        }

        public abstract Task<WalletDetailViewModel> GetWalletDetail();
        public abstract void ImplementOnNavigatedTo(INavigationParameters parameters);

        public async override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            // The hook runs before the fetch, so any state it sets from the parameters is in place
            // when GetWalletDetail runs.
            ImplementOnNavigatedTo(parameters);
            // Only the loading and the fetch are inside the try, so exceptions from the base call
            // or the hook are not routed to ExceptionHelper.
            try
            {
                // Disposing the indicator in the using hides it whether the await completes or
                // throws, before the catch block runs.
                using (LoadingComponent.Show())
                {
                    Purse = await GetWalletDetail();
                }
            }
            catch (Exception ex)
            {
                ExceptionHelper.Handle(ex, this);
            }
        }

    }
}
