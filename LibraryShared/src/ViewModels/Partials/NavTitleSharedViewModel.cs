/*
 * Feeds the shared navigation title bar: a company line and a greeting for the signed-in user,
 * plus a command that returns to the home page. Both texts are read once in the constructor from
 * stored preferences and the portal login service, so later changes show only in a new instance.
 */
using Common.Base.Dependencies.Preferences;
using Constants.Base;
using Domain.Base.Services.PortalLogin;
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Threading.Tasks;

namespace LibraryShared.ViewModels.Partials
{
    public class NavTitleSharedViewModel : ViewModelBase
    {
		#region Private fields 
		private IUserPortalLoginService _userPortalLogin;
		private IUserPreferencesDependency _userPreferences;
		#endregion

		#region Public Properties
		public DelegateCommand GoHomeCommand { get; }

		/// <summary>
		/// Despite its name, this holds the company name read from CURRENT_COMPANYNAME.
		/// </summary>
		private string _selectedNit;
		public string SelectedNit
		{
			get => _selectedNit;
			set
			{
				if (string.Equals(_selectedNit, value, StringComparison.Ordinal))
					return;

				_selectedNit = value;
				OnPropertyChanged();
			}
		}

		private string _currentUser;
		public string CurrentUser
		{
			get => _currentUser;
			set
			{
				if (string.Equals(_currentUser, value, StringComparison.Ordinal))
					return;

				_currentUser = value;
				OnPropertyChanged();
			}
		}


		#endregion

		#region Constructor
		public NavTitleSharedViewModel(INavigationService navigationService,
								IUserPreferencesDependency userPreferences,
								IUserPortalLoginService  userPortalLogin) : base(navigationService)
		{
			_userPortalLogin = userPortalLogin;	
			_userPreferences = userPreferences;

			GoHomeCommand = new DelegateCommand(GoHomeCommandExecuteAsync);

			LoadViewData();
		}
		#endregion

		#region Methods
		private async void GoHomeCommandExecuteAsync()
		{
			if(IsBusy)
				return;

			IsBusy = true;

			// The stored IsCementOption value is reset to 0 before leaving, so the home page
			// starts with it cleared.
			_userPreferences.StoreIntValue(GlobalConfig.IsCementOption, 0);

			// The leading slash makes this an absolute route that replaces the navigation stack
			// with main page, navigation page, then home page.
			var result = await NavigationService.NavigateAsync("/TordeRaMainPage/NavigationPage/TordeRaHomePage");

			// Yields once after navigation returns, so IsBusy drops only in a later continuation.
			await Task.Yield();

			IsBusy = false;
		}

        private void LoadViewData()
        {
			SelectedNit = _userPreferences.GetStoredStringValue(GlobalConfig.CURRENT_COMPANYNAME);
			// Builds "Hola, " plus the user's name, so GetUser must return a user by the time the
			// view model is constructed.
			CurrentUser = $"Hola, {_userPortalLogin.GetUser().Name}";
		}
		#endregion
	}
}
