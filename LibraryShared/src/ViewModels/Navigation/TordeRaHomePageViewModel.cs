using Common.Base.Dependencies.Preferences;
using Constants.Base;
using LibraryShared.Enums;
using Prism.Commands;
using Prism.Navigation;

namespace LibraryShared.ViewModels.Navigation
{
    /// <summary>
    /// Hub: stores the chosen business line, as the side menu does, and opens its container.
    /// </summary>
    public class TordeRaHomePageViewModel : ViewModelBase
    {
        private readonly IUserPreferencesDependency _userPreferences;

        public DelegateCommand GoToCementCommand { get; }
        public DelegateCommand GoToWelronexCommand { get; }

        public TordeRaHomePageViewModel(INavigationService navigationService, IUserPreferencesDependency userPreferences) : base(navigationService)
        {
            _userPreferences = userPreferences;
            GoToCementCommand = new DelegateCommand(async () =>
            {
                _userPreferences.StoreIntValue(GlobalConfig.IsCementOption, (int)MasterPageEnum.Cement);
                await NavigationService.NavigateAsync("/CementMainPage/NavigationPage/CementContainerPage");
            });
            GoToWelronexCommand = new DelegateCommand(async () =>
            {
                _userPreferences.StoreIntValue(GlobalConfig.IsCementOption, (int)MasterPageEnum.Welronexe);
                await NavigationService.NavigateAsync("/WelronexMainPage/NavigationPage/WelronexContainerPage");
            });
        }
    }
}
