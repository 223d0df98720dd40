using Common.Shared.Classes.Constants;
using Common.Shared.Classes.CustomEntities;
using Common.Shared.Classes.CustomEntities.Enums;
using Common.Shared.Classes.Dependencies;
using Common.Shared.Classes.Enums;
using LibraryBase.Cement.Views.Pages.Navigation;
using LibraryShared.Classes.Constants;
using LibraryShared.Classes.CustomEntities;
using LibraryShared.Views.Navigation.Interfaces;
using LibraryShared.ViewModels;
using LibraryShared.Views.Steps;
using Prism.Navigation;
using Common.Shared.Classes.Helpers;
using LibraryShared.Classes;
using LibraryShared.Classes.Dependencies;
using LibraryShared.Views;
using LibraryShared.Views.Login;
using LibraryShared.Views.Navigation;
using LibraryShared.Views.PopupServices;
using Xamarin.Forms;
using LibraryShared.Models.Response;
using Common.Shared.Classes.Resources;
using LibraryShared.Models.Response.QualifyResponse;
using Prism.Events;

namespace LibraryBase.Cement.ViewModels.Pages.Navigation
{
    /// <summary>
    /// View model with no state or commands of its own. It only passes the navigation service to
    /// ViewModelBase, so any navigation it does comes from the base class.
    /// </summary>
    public class MainPageViewModel : ViewModelBase
    {
        public MainPageViewModel(INavigationService navigationService) : base(navigationService)
        {
        }
    }
}
