/*
 * A view model for the cement tab container that adds no state or commands of its own. It passes
 * the navigation service to ViewModelBase and inherits everything else from it.
 */
using Common.Shared.Classes.Helpers;
using Common.Shared.Classes.Resources;
using VeldaNix.Cement.ViewModels;
using LibraryOrder.Cement.ViewModels;
using LibraryShared.Classes.Constants;
using LibraryShared.Classes.Dependencies;
using LibraryShared.ViewModels;
using Prism.Events;
using Prism.Navigation;
using Unity;
using Xamarin.CommunityToolkit.UI.Views;

namespace LibraryBase.Cement.ViewModels.Pages.Navigation
{
    public class CementContainerPageViewModel : ViewModelBase
    {
        public CementContainerPageViewModel(INavigationService navigationService) : base(navigationService)
        {
        }
    }
}
