/*
 * Runs a step-by-step address form in which the user picks an account, address type, department,
 * city and location through one shared selection popup, and each choice comes back as a navigation
 * parameter handled in OnNavigatedTo. Each choice is stored in a bound property for display and
 * also passed to the address service, which holds the address being built. The constructor hands
 * this view model's methods to the service as callbacks, so the service can push the formatted
 * address, map location, dialogs, errors and loading state back to the page. Picking a department
 * clears city and location, and picking a city clears location, so later steps depend on earlier
 * ones.
 */
using Common.Base.Enum;
using Common.Cemento.Enum;
using Common.Shared.Classes.Helpers;
using Common.Shared.Classes.Resources;
using Domain.Cemento.Models;
using Domain.Cemento.Services;
using Domain.Response.AddressAutoManagement;
using Domain.Services.AddressAutoManagement;
using LibraryShared.Classes.Helpers;
using LibraryShared.ViewModels;
using Newtonsoft.Json;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms.GoogleMaps;

namespace LibraryComplement.Cement.ViewModels.Pages.MyProfile
{
    public class MyProfileHomePageViewModel : ViewModelBase
    {
        private readonly IAccountService _accountService;
        private readonly IAddressAutoManagementService _addressService;

        public MyProfileHomePageViewModel(
            INavigationService navigationService,
            IAccountService accountService,
            IAddressAutoManagementService addressService)
           : base(navigationService)
        {
            _accountService = accountService;
            _addressService = addressService;

            // SetLocationMap is added to the service's handler list with +=, while the other five
            // callbacks are plain assignments that replace whatever handler the service held
            // before.
            _addressService.SetLocationMap += SetLocationMap;
            _addressService.ShowAddressFormatted = ShowFormattedAddress;
            _addressService.ShowMesageAction = ShowActionMessage;
            _addressService.ShowMesage = ShowMessage;
            _addressService.ExceptionMesage = ShowExceptionMessage;
            _addressService.ShowLoading = ShowLoading;
        }

        #region -- Public properties --
        /// <summary>
        /// Title shown by the popup when choosing an account, while the other pickers pass their
        /// own fixed titles.
        /// </summary>
        public string ProjectTitle { get; set; } = "Selecciona tu cuenta";
        private bool _isMapVisible = false;
        private string _selectedTitle = "Cuenta";
        private string _addressProject;
        private string _addressLabel;
        private string _standarAddress;
        private string _department;
        private string _city;
        private string _locationSlected;
        private string _selectedAddressType;
        private string _neighborhood;
        private string _complement;
        /// <summary>
        /// Like the other bound properties below, the setter returns early on an equal value, so
        /// assigning the same text again raises no PropertyChanged.
        /// </summary>
        public string AddressProject
        {
            get => _addressProject;
            set
            {
                if (_addressProject == value) return;

                _addressProject = value;
                OnPropertyChanged(nameof(AddressProject));
            }
        }

        public string AddressLabel
        {
            get => _addressLabel;
            set
            {
                if (_addressLabel == value) return;

                _addressLabel = value;
                OnPropertyChanged(nameof(AddressLabel));
            }
        }

        public string StandarAddress
        {
            get => _standarAddress;
            set
            {
                if (_standarAddress == value) return;
                _standarAddress = value;
                OnPropertyChanged(nameof(StandarAddress));
            }
        }

        public string Department
        {
            get => _department;
            set
            {
                if (_department == value) return;
                _department = value;
                OnPropertyChanged(nameof(Department));
            }
        }

        public string City
        {
            get => _city;
            set
            {
                if (_city == value) return;
                _city = value;
                OnPropertyChanged(nameof(City));
            }
        }

        public string LocationSlected
        {
            get => _locationSlected;
            set
            {
                if (_locationSlected == value) return;
                _locationSlected = value;
                OnPropertyChanged(nameof(LocationSlected));
            }
        }

        public string SelectedAddressType
        {
            get => _selectedAddressType;
            set
            {
                if (_selectedAddressType == value) return;
                _selectedAddressType = value;
                OnPropertyChanged(nameof(SelectedAddressType));
            }
        }

        public string Neighborhood
        {
            get => _neighborhood;
            set
            {
                if (_neighborhood == value) return;
                _neighborhood = value;
                // Also raises a change for SetDistrictCommand; because that command getter builds
                // a new DelegateCommand on every read, a binding that re-reads it receives a fresh
                // instance.
                OnPropertyChanged(nameof(SetDistrictCommand));
                OnPropertyChanged(nameof(Neighborhood));
            }
        }

        public string Complement 
        {
            get => _complement; 
            set
            {
                if (_complement == value) return;
                _complement = value;
                OnPropertyChanged(nameof(Complement));
            }
        }

        public AccountModel Account { get; set; }

        public bool IsMapVisible
        {
            get => _isMapVisible;
            set
            {
                if (_isMapVisible == value) return;
                _isMapVisible = value;
                OnPropertyChanged(nameof(IsMapVisible));
            }
        }

        /// <summary>
        /// Plain auto-property with no change notification, set by SetLocationMap.
        /// </summary>
        public LocationModel Location { get; set; }

        public string SelectedTitle
        {
            get => _selectedTitle;
            set
            {
                if (_selectedTitle == value)
                    return;

                _selectedTitle = value;
                OnPropertyChanged(nameof(SelectedTitle));
            }
        }

        #endregion

        #region -- Public Commands --

        /// <summary>
        /// Each command getter builds a new DelegateCommand on every read and none has a
        /// CanExecute, so re-entry is blocked inside the methods through IsBusy rather than by
        /// disabling the command.
        /// </summary>
        public ICommand SelectAccountCommand => new Prism.Commands.DelegateCommand(async () => await SelectAccount());
        public ICommand SelectAddressTypeCommand => new Prism.Commands.DelegateCommand(async () => await SelectAddressType());
        public ICommand SelectDepartmentCommand => new Prism.Commands.DelegateCommand(async () => await SelectDepartament());
        public ICommand SelectCityCommand => new Prism.Commands.DelegateCommand(async () => await SelectCity());
        public ICommand SelectLocationCommand => new Prism.Commands.DelegateCommand(async () => await SelectLocation());
        public ICommand SetDistrictCommand => new Prism.Commands.DelegateCommand(() => SetDistrict());
        public ICommand SetComplementCommand => new Prism.Commands.DelegateCommand(async () => await ChangeComplent());

        public ICommand ConfirmAddressCommand => new Prism.Commands.DelegateCommand(() => ComfirmAddress());

        public ICommand ClearAddressCommand => new Prism.Commands.DelegateCommand(() => ClearAddress());
        #endregion

        /// <summary>
        /// Handles whatever the selection popup returned; each key is checked independently in the
        /// order account, department, city, question, location, and keys not present leave the form
        /// unchanged.
        /// </summary>
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters.TryGetValue("SelectedAccount", out object account))
            {
                // Hard cast, so a value under this key that is not an AccountModel throws
                // InvalidCastException.
                Account = (AccountModel)account;
                // The displayed text is the object's ToString with whitespace trimmed from both
                // ends.
                AddressProject = account.ToString().TrimEnd().TrimStart();
                _addressService.AccountSelected = Account;

                // The trimmed name is JSON-serialized before logging, so " Obra Norte " becomes
                // the string "\"Obra Norte\"" with quotes, and a null name becomes the text null.
                var param = new Dictionary<string, string> { { "Proyect", JsonConvert.SerializeObject(Account?.Name?.Trim()) } };
                AppCenterAnalyticsHelper.RegisterEvent(TypeEvent.Capture, AppCenterLogMessage.MyProfileProjectSelectionEvent, param);
            }

            //Selected Department
            if (parameters.TryGetValue("SelectedDepatment", out object selectedDepartment))
            {
                // The trimmed text is shown, but the service receives the untrimmed ToString
                // value.
                Department = selectedDepartment.ToString().TrimEnd().TrimStart();
                _addressService.DepartmentSelected(selectedDepartment.ToString());
                // A new department invalidates the chosen city, location and typed address, so all
                // three are emptied.
                City = LocationSlected = string.Empty;
                AddressLabel = string.Empty;
            }

            //Selected City
            if (parameters.TryGetValue("SelectedCity", out object selectedCity))
            {
                City = selectedCity.ToString().TrimEnd().TrimStart();
                _addressService.CitytSelected(selectedCity.ToString());
                // A new city invalidates only the location and the typed address; the department
                // stays.
                LocationSlected = string.Empty;
                AddressLabel = string.Empty;
            }

            if (parameters.TryGetValue("SelectedQuestion", out object selectedQuestion))
            {
                SelectedAddressType = selectedQuestion.ToString().TrimEnd().TrimStart();
                // The popup must return a QuestionOptionModel under this key, otherwise the cast
                // throws.
                _addressService.QuestionSelected((QuestionOptionModel)selectedQuestion);
            }

            if (parameters.TryGetValue("SelectedLocation", out object selectedlocation))
            {
                LocationSlected = selectedlocation.ToString().TrimEnd().TrimStart();
                _addressService.LocationSelected(selectedlocation.ToString());
                // Choosing a location keeps department and city but empties the typed address.
                AddressLabel = string.Empty;
            }

            //Send to base
            base.OnNavigatedTo(parameters);
        }

        #region -- Private commands --
        /// <summary>
        /// Unlike the other pickers, no CustomReturnParameter is passed here, and the loading
        /// indicator and try/catch are not used.
        /// </summary>
        private async Task SelectAccount()
        {
            if (IsBusy) return;

            IsBusy = true;

            var accounts = _accountService.GetAllAccounts(true, true);

            INavigationParameters parameters = new NavigationParameters
            {
             { "ProjectTitle", ProjectTitle },
             { "AccountList", accounts }
            };

            // The third argument requests modal navigation, so the popup opens over this page and
            // its choice returns through OnNavigatedTo.
            await NavigationService.NavigateAsync("SelectAccountPopupPage", parameters, true);

            IsBusy = false;
        }

        private async Task SelectDepartament()
        {
            if (IsBusy)
                return;

            try
            {
                IsBusy = true;
                // The loading indicator stays visible from the department fetch until the popup
                // navigation completes, then is disposed at the end of the block.
                using (LoadingComponent.Show())
                {

                    var departamnts = await _addressService.GetDepartamentAsync();

                    INavigationParameters parameters = new NavigationParameters
                        {
                         { "AccountList", departamnts },
                         { "ProjectTitle", "SELECCIONA UN DEPARTAMENTO" },
                         { "CustomReturnParameter", "SelectedDepatment" }
                        };

                    await NavigationService.NavigateAsync("SelectAccountPopupPage", parameters, true);
                }
            }
            catch (Exception ex)
            {
                ExceptionHelper.Handle(ex, this);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private async Task SelectCity()
        {
            if (IsBusy)
                return;

            try
            {
                IsBusy = true;
                // A city can only be searched after a department is chosen; an empty Department
                // shows an alert and opens no popup.
                if (string.IsNullOrEmpty(Department))
                {
                    await DialogsComponent.Alert("Debes seleccionar un departamento antes.");
                }
                else
                {
                    using (LoadingComponent.Show())
                    {

                        var cities = await _addressService.SearchCities();

                        INavigationParameters parameters = new NavigationParameters
                        {
                         { "AccountList", cities },
                         { "ProjectTitle", "SELECCIONA UNA CIUDAD" },
                         { "CustomReturnParameter", "SelectedCity" }
                        };

                        await NavigationService.NavigateAsync("SelectAccountPopupPage", parameters, true);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHelper.Handle(ex, this);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private async Task SelectLocation()
        {
            if (IsBusy)
                return;
            try
            {
                IsBusy = true;

                // Same ordering rule: locations need a chosen city.
                if (string.IsNullOrEmpty(City))
                {
                    await DialogsComponent.Alert("Debes seleccionar una ciudad antes.");
                }
                else
                {
                    using (LoadingComponent.Show())
                    {

                        var locations = await _addressService.SearchLocatios();

                        INavigationParameters parameters = new NavigationParameters
                        {
                         { "AccountList", locations },
                         { "ProjectTitle", "SELECCIONA UNA LOCALIDAD" },
                         { "CustomReturnParameter", "SelectedLocation" }
                        };

                        await NavigationService.NavigateAsync("SelectAccountPopupPage", parameters, true);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors here are shown directly as an alert with the exception message instead of
                // going through ExceptionHelper as the other pickers do.
                await DialogsComponent.Alert("Messge: " + ex.Message + " ", "Aceptar");
            }
            finally
            {
                IsBusy = false;
            }
        }

        private async Task SelectAddressType()
        {
            if (IsBusy) return;

            IsBusy = true;

            // The address-type options come from the service synchronously, so no loading
            // indicator is shown.
            var types = _addressService.GetQuestions();

            INavigationParameters parameters = new NavigationParameters
            {
             { "AccountList", types },
             { "ProjectTitle", "¿Dirección propia \no de un cliente?" },
              { "CustomReturnParameter", "SelectedQuestion" }
            };

            await NavigationService.NavigateAsync("SelectAccountPopupPage", parameters, true);
            IsBusy = false;
        }

        private void SetDistrict()
        {
            // Passes the current Neighborhood as is, which is null if the field was never set.
            _addressService.SetDistrict(Neighborhood);
        }

        /// <summary>
        /// The service call is synchronous, so IsBusy is set and cleared within this one call.
        /// </summary>
        private void ComfirmAddress()
        {
            if (IsBusy)
                return;

            IsBusy = true;
            _addressService.ExecuteConfirmAddress();
            IsBusy = false;
        }

        /// <summary>
        /// Resets both the bound fields and the service's address state; the Location property is
        /// left as it was.
        /// </summary>
        private void ClearAddress()
        {
            Account = null;
            IsMapVisible = false;
            _addressService.ClearAddress();
            Neighborhood = string.Empty;
            AddressLabel = string.Empty;
            Complement = string.Empty;
            AddressProject = string.Empty;
            Department = string.Empty;
            City = string.Empty;
            SelectedAddressType = string.Empty;
            LocationSlected = string.Empty;
        }

        private async Task ChangeComplent()
        {
            // A null complement is sent as an empty string, then the format is validated with
            // false, whereas SetAddress validates with true.
            _addressService.SetComplement(Complement ?? string.Empty);
            await _addressService.validateAddressFormat(false);
        }
        #endregion

        #region -- Private Method --
        /// <summary>
        /// Null locations are ignored, so the last known Location stays in place.
        /// </summary>
        private void SetLocationMap(LocationModel location)
        {
            if (location == null)
                return;

            Location = location;
        }

        /// <summary>
        /// A null address is displayed as an empty string.
        /// </summary>
        private void ShowFormattedAddress(string address, bool accepted)
        {
            StandarAddress = address ?? string.Empty;
        }

        /// <summary>
        /// async void because the service calls it as a fire-and-forget callback; on "Si" the
        /// service's action runs and then the whole form is cleared, while on "No" nothing happens.
        /// </summary>
        public async void ShowActionMessage(string message, Action createAddress)
        {
            if (await DialogsComponent.Confirm(message, "Si", "No"))
            {
                createAddress.Invoke();
                ClearAddress();
            }
        }

        private async void ShowMessage(string message)
        {
            await DialogsComponent.Alert(message);
        }

        /// <summary>
        /// Only the exception itself is forwarded to ExceptionHelper together with this view model.
        /// </summary>
        public void ShowExceptionMessage(Exception ex, string origin = "", string description = "", string request = "", string response = "")
        {
            ExceptionHelper.Handle(ex, this);
        }

        /// <summary>
        /// Lets the service show or hide the shared loading indicator without a using block.
        /// </summary>
        public void ShowLoading(bool show)
        {
            if (show)
            {
                LoadingComponent.Show();
            }
            else
            {
                LoadingComponent.Dispose();
            }
        }

        /// <summary>
        /// Order matters: the label is handed to the service first, then validated with true, then
        /// the position is fetched, and only after that is the map made visible.
        /// </summary>
        public async Task SetAddress()
        {
            _addressService.SetAddress(AddressLabel);
            var addressModel = await _addressService.validateAddressFormat(true);
            await _addressService.GetPosition();
            IsMapVisible = true;

        }
        #endregion
    }
}
