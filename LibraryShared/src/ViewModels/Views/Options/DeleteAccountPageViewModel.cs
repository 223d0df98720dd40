/*
 * Deletes the user's account after a yes/no confirmation. The text in Password is sent with the
 * delete request, and on success the session is logged out on the main thread. On a controlled
 * service error the password field is cleared before the error is shown. Any other exception goes
 * to ExceptionHelper with the field left as it is.
 */
using Common.Base.Exceptions;
using LibraryShared.Classes.Dependencies;
using LibraryShared.Classes.Helpers;
using Prism.Commands;
using Domain.Base.Services;
using System;
using System.Windows.Input;
using Prism.Navigation;
using Xamarin.Forms;

namespace LibraryShared.ViewModels.Views.Options
{
    public class DeleteAccountPageViewModel : ViewModelBase
    {
        private readonly IUtilService _utilService;
        private readonly ITordeRaDependency _tordeRaDependency;

        /// <summary>
        /// Starts as an empty string rather than null, so an untouched field sends an empty
        /// password.
        /// </summary>
        private string _password = string.Empty;
        
        public string Password
        {
            get => _password;
            set
            {
                if (string.Equals(_password, value, StringComparison.Ordinal)) return;
                _password = value;
                OnPropertyChanged();
            }
        }

        public ICommand DeleteAccountCommand => new DelegateCommand(DeleteAccountRequest);

        public DeleteAccountPageViewModel(INavigationService navigationService, 
            IUtilService utilService,
            ITordeRaDependency tordeRaDependency) : base(navigationService)
        {
            _utilService = utilService;
            _tordeRaDependency = tordeRaDependency;
        }

        private async void DeleteAccountRequest()
        {
            // Answering "No" ends the method with no request and no change.
            var confirmation = await DialogsComponent.Confirm("¿Está seguro que desea eliminar su cuenta?",
                "Si", "No");

            if (confirmation)
            {
                try
                {
                    using (LoadingComponent.Show())
                    {
                        await _utilService.DeleteAccountAsync(Password);
                        
                        // BeginInvokeOnMainThread only queues the logout on the UI thread. The
                        // using block ends, and the loading indicator is disposed, without waiting
                        // for the logout to run.
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            _tordeRaDependency.Logout();
                        });

                    }
                }
                catch (WsControlledErrorException wsException)
                {
                    Password = string.Empty;
                    await ExceptionHelper.Handle(wsException, this);
                }
                catch (Exception ex)
                {
                    await ExceptionHelper.Handle(ex, this);
                }
            }
        }
    }
}
