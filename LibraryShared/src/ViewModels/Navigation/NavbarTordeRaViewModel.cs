using LibraryShared.Classes.Dependencies;
using LibraryShared.Classes.Events;
using Prism.Events;
using Prism.Navigation;
using Constants.Base;
using Common.Base.Dependencies.Preferences;
using Domain.Base.Services.PortalLogin;

namespace LibraryShared.ViewModels.Navigation
{
    public class NavbarTordeRaViewModel : ViewModelBase
    {
        ITordeRaDependency _tordeRa;
        IEventAggregator _eventAggregator;
        IUserPortalLoginService _userPortalLogin;
        IUserPreferencesDependency _userPreferences;

        public NavbarTordeRaViewModel(INavigationService navigationService, IEventAggregator eventAggregator,
            IUserPreferencesDependency userPreferences, IUserPortalLoginService userPortalLogin, ITordeRaDependency tordeRa) :
            base(navigationService)
        {
            _tordeRa = tordeRa;
            _eventAggregator = eventAggregator;
            _userPortalLogin = userPortalLogin;
            _userPreferences = userPreferences;
            LoadViewData();
            // Subscribing after the first LoadViewData means the initial values come from the
            // constructor, and each later UpdateNitSelected event reloads them. The token is kept
            // so Destroy can remove this handler.
            Token = _eventAggregator.GetEvent<UpdateNitSelected>().Subscribe(LoadViewData);
        }

        //Campos de la vista
        string _selectedNit;

        // Name Current User
        string _currentUser;



        //Token para manejar el evento, solo se desubscribe cuando se destruye el view model
        public SubscriptionToken Token { get; set; }

        /// <summary>
        /// Company name shown in the navigation bar, read from the stored CURRENT_COMPANYNAME
        /// preference.
        /// </summary>
        public string SelectedNit
        {
            get => _selectedNit;
            set
            {
                // Skipping equal values avoids raising PropertyChanged when a reload finds the
                // same company.
                if (string.Equals(_selectedNit, value)) return;
                _selectedNit = value;
                OnPropertyChanged();
            }
        }

        public string CurrentUser
        {
            get => _currentUser;
            set
            {
                if (string.Equals(_currentUser, value)) return;
                _currentUser = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Runs at construction and on every UpdateNitSelected event, so the cement-option flag is
        /// reset to 0 each time the selected company changes.
        /// </summary>
        private void LoadViewData()
        {
            _userPreferences.StoreIntValue(GlobalConfig.IsCementOption, 0);

            SelectedNit = _userPreferences.GetStoredStringValue(GlobalConfig.CURRENT_COMPANYNAME);

            // Produces a greeting such as "Hola, Ana" from the logged-in user's Name.
            CurrentUser = $"Hola, {_userPortalLogin.GetUser().Name}";
        }

        public override void Destroy()
        {
            // Unsubscribes with the same token returned by Subscribe so the aggregator stops
            // calling this view model.
            _eventAggregator.GetEvent<UpdateNitSelected>().Unsubscribe(Token);
        }
    }
}
