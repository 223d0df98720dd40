/*
 * View model with no state or logic of its own; it only hands the navigation service to
 * ViewModelBase.
 */
using Prism.Navigation;
using LibraryShared.ViewModels;

namespace LibraryBase.Welronex.ViewModels
{
    class WelronexContainerPageViewModel: ViewModelBase
    {
        public WelronexContainerPageViewModel(INavigationService navigationService): base(navigationService)
        {
        }
    }
}
