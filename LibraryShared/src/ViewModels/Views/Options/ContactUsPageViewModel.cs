/*
 * The constructor reads the stored option once and keeps it both as _currentPageCode and as the
 * bindable IsCement flag. Each command branches on one of the two. Call, schedule and write
 * commands navigate to shared pages, while claims go to a brand-specific complaint page. Chat
 * opens a brand-specific web chat in the external browser behind a loading indicator. Only the
 * call command records an analytics event, and it does so before navigating.
 */
using Common.Base.Dependencies.Preferences;
using Constants.Base;
using LibraryShared.Classes.Dependencies;
using LibraryShared.Classes.Helpers;
using LibraryShared.Enums;
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace LibraryShared.ViewModels.Views.Options
{
    /// <summary>
    /// Contact menu whose destinations and analytics events depend on whether the stored option
    /// marks the user as Cement or Welronexe.
    /// </summary>
    public class ContactUsPageViewModel : ViewModelBase
    {
        private IUserPreferencesDependency _userPreferences;
        private MasterPageEnum _currentPageCode;
        private IFirebaseDependency _firebaseDependency;

        private bool _isCement;

        public bool IsCement
        {
            get => _isCement;
            set
            {
                if (_isCement == value) return;
                _isCement = value;
                OnPropertyChanged();
            }
        }

        public DelegateCommand GoCallUsCommand { get; }

        public DelegateCommand GoScheduleCallCommand { get; }

        public DelegateCommand GoWriteForUsCommand { get; }

        public DelegateCommand GoChatWithUsCommand { get; }

        public DelegateCommand GoClaimsCommand { get; }

        public ContactUsPageViewModel(INavigationService navigationService,
                                        IFirebaseDependency firebaseDependency,
                                        IUserPreferencesDependency userPreferences) : base(navigationService)
        {
            _userPreferences = userPreferences;
            _firebaseDependency = firebaseDependency;
            // The stored integer is cast straight to the enum. Any value other than Cement makes
            // the page act as Welronexe.
            _currentPageCode = (MasterPageEnum)_userPreferences.GetStoredIntValue(GlobalConfig.IsCementOption);
            // Set once here, so a later change to the stored preference reaches this page only
            // through a new instance.
            IsCement = _currentPageCode == MasterPageEnum.Cement;

            GoCallUsCommand = new DelegateCommand(GoCallUsCommandExecute);
            GoScheduleCallCommand = new DelegateCommand(GoScheduleCallCommandExecute);
            GoWriteForUsCommand = new DelegateCommand(GoWriteForUsCommandExecute);
            GoChatWithUsCommand = new DelegateCommand(async () => await GoChatWithUsCommandExecute());
            GoClaimsCommand = new DelegateCommand(GoClaimsCommandExecute);
        }

        /// <summary>
        /// Async void lets DelegateCommand take the method directly, but the command does not wait
        /// for navigation to finish.
        /// </summary>
        private async void GoClaimsCommandExecute()
        {
            // This branch reads IsCement, while the call and chat commands read _currentPageCode.
            // They agree only as long as IsCement is not changed through its setter after
            // construction.
            await NavigationService.NavigateAsync(
                IsCement
                ? "CementComplaintConsultPage"
                : "WelronexeComplaintConsultPage");
        }

        private async void GoCallUsCommandExecute()
        {
            // Both events use the same second argument; only the first one tells Cement from
            // Welronexe.
            if (_currentPageCode == MasterPageEnum.Cement)
            {
                _firebaseDependency.SendEvent("Contactenos Cemento", "Preguntas frecuentes Welronexo");
            }
            else
            {
                _firebaseDependency.SendEvent("Contactenos Welronexo", "Preguntas frecuentes Welronexo");
            }

            // Navigation happens after the event is sent, whichever branch ran.
            await NavigationService.NavigateAsync("CallUsPage");
        }

        private async void GoScheduleCallCommandExecute()
        {
            await NavigationService.NavigateAsync("ScheduleCallPage");
        }

        private async void GoWriteForUsCommandExecute()
        {
            await NavigationService.NavigateAsync("WriteForUsPage");
        }

        private async Task GoChatWithUsCommandExecute()
        {
            // The indicator is disposed when the using block ends, after both the browser launch
            // and any error handling.
            using (LoadingComponent.Show())
            {
                try
                {
                    if (_currentPageCode == MasterPageEnum.Cement)
                    {
                        await Browser.OpenAsync("https://chat.example:8443/EbChatCemento/", BrowserLaunchMode.External);
                    }
                    else
                    {
                        await Browser.OpenAsync("https://chat-dev.example:5005/Customer/EbChatWelronexo", BrowserLaunchMode.External);
                    }
                }
                catch (Exception ex)
                {
                    // Errors from opening the browser are handled here, so they never reach the
                    // awaiting command lambda.
                    ExceptionHelper.Handle(ex, this);
                }
            }
        }
    }
}
