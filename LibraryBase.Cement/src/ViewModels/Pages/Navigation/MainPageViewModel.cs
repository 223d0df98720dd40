/*
 * A view model for the main navigation page with no members of its own beyond its constructor. Its
 * only job is to hand the navigation service to ViewModelBase.
 */
using LibraryBase.Cement.Views.Pages.Navigation;
using LibraryShared.Classes.Constants;
using LibraryShared.ViewModels;
using Prism.Navigation;
using Common.Shared.Classes.Helpers;
using LibraryShared.Classes;
using LibraryShared.Classes.Dependencies;
using LibraryShared.Views;
using LibraryShared.Views.Navigation;
using Xamarin.Forms;
using Common.Shared.Classes.Resources;
using Prism.Events;

namespace LibraryBase.Cement.ViewModels.Pages.Navigation
{
    public class MainPageViewModel : ViewModelBase
    {
        public MainPageViewModel(INavigationService navigationService) : base(navigationService)
        {
        }
    }
}
