/*
 * Drives a schedule-call form. Name and email are prefilled from the logged-in user; the form also
 * collects city, phone, subject and a contact delay picked in SelectContactTimePopupPage. After
 * validation, a contact request goes out through IUtilService. The user and the parent account are
 * read once in the constructor and reused for every request. A reply judged successful opens
 * ConfirmCallPage with the request; otherwise an alert is shown.
 */
using Common.Cemento.Enum;
using Domain.Base.Models;
using Domain.Base.Models.Utils;
using Domain.Base.Services;
using Domain.Base.Services.PortalLogin;
using Domain.Cemento.Models;
using Domain.Cemento.Services;
using LibraryShared.Classes.Helpers;
using LibraryShared.ViewModels;
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;

namespace LibraryShared.Cement.ViewModels.Views.Options
{
    public class ScheduleCallPageViewModel : ViewModelBase
    {
        #region PRIVATE FIELDS
        private IUserPortalLoginService _userService;
        private IAccountService _accountService;
        private IUtilService _utilService;
        private UserModel _user;
        private AccountModel _accountParent;
        private string _name;
        private string _email;
        private string _city;
        private string _phone;
        private TimeToContact _contactTime;
        private string _timeToContact;
        private string _subject;
        #endregion

        #region PROPERTIES
        public string Name { get => _name; set => SetProperty(ref _name, value); }
        public string Email { get => _email; set => SetProperty(ref _email, value); }
        public string City { get => _city; set => SetProperty(ref _city, value); }
        public string Phone { get => _phone; set => SetProperty(ref _phone, value); }
        public TimeToContact ContactTime { get => _contactTime; set => SetProperty(ref _contactTime, value); }
        public string TimeToContact { get => _timeToContact; set => SetProperty(ref _timeToContact, value); }
        public string Subject { get => _subject; set => SetProperty(ref _subject, value); }
        /// <summary>
        /// Each read of either command property creates a new DelegateCommand.
        /// </summary>
        public ICommand GoConfirmCallCommand { get => new DelegateCommand(async () => await ConfirmCallRequest()); }
        public ICommand SelectTimeCommand { get => new DelegateCommand(async () => await SelectTime()); }
        #endregion

        #region CONSTRUCTOR
        public ScheduleCallPageViewModel(INavigationService navigationService,
            IUserPortalLoginService userService,
            IAccountService accountService,
            IUtilService utilService) : base(navigationService)
        {
            _utilService = utilService;
            _userService = userService;
            _accountService = accountService;
            // Read once here; LoadData and ConfirmCallRequest use these cached values, so later
            // changes to the logged-in user or parent account are not seen by this instance.
            _user = _userService.GetUser();
            _accountParent = _accountService.GetAccountParent();
            LoadData();
        }

        #endregion

        #region METHODS

        private async Task SelectTime()
        {
            await NavigationService.NavigateAsync("SelectContactTimePopupPage");
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // Only the presence of hasToReload is tested, not its value, so even false clears the
            // form.
            if (parameters.TryGetValue("hasToReload", out bool hasToReload))
            {
                LoadData();
            }

            if (parameters.TryGetValue("TimeToContactSelected", out TimeToContact timeToContact))
            {
                ContactTime = timeToContact;
                // The display text removes every run of three spaces from the description, while
                // the request still sends the unmodified Description.
                TimeToContact = ContactTime.Description.Replace("   ", "");
            }

            base.OnNavigatedTo(parameters);
        }

        /// <summary>
        /// Resets the form: name and email are restored from the cached user, and every other field
        /// is cleared, including the chosen contact time.
        /// </summary>
        private void LoadData()
        {
            Name = _user.Name;
            Email = _user.Email;
            City = null;
            Phone = null;
            Subject = null;
            ContactTime = null;
            TimeToContact = null;
        }

        /// <summary>
        /// Returns the message for the first empty field in form order, or an empty string when all
        /// fields are filled; ConfirmCallRequest shows any non-empty result as an alert and stops.
        /// </summary>
        private string IsFormValid()
        {
            if (string.IsNullOrEmpty(Name))
                return "Ingrese el nombre";
            else if (string.IsNullOrEmpty(Email))
                return "Ingrese el correo";
            else if (string.IsNullOrEmpty(City))
                return "Ingrese la ciudad";
            else if (string.IsNullOrEmpty(Phone))
                return "Ingrese el número de teléfono";
            else if (ContactTime is null || ContactTime == null)
                return "Seleccione en cuanto tiempo desea ser contactado";
            else if (string.IsNullOrEmpty(Subject))
                return "Ingrese el asunto";
            else
                return string.Empty;
        }
        #endregion

        #region SERVICE INVOKE
        private async Task ConfirmCallRequest()
        {
            string validation = IsFormValid();
            if (!string.IsNullOrEmpty(validation))
            {
                await DialogsComponent.Alert(validation);
                return;
            }

            RequestContactModel requestContactModel = new RequestContactModel();
            string response = string.Empty;
            try
            {
                using (var x = LoadingComponent.Show())
                {
                    List<MessageVariableModel> listMessages = new List<MessageVariableModel>();

                    requestContactModel.ContactTypeId = ContactTypeEnum.PROGRAMAR_LLAMADA.Id;
                    requestContactModel.Name = Name;
                    requestContactModel.Phone = Phone;
                    requestContactModel.Email = Email;
                    requestContactModel.MessageTitle = "Programar llamada";
                    // The estimated contact time is now plus the selected delay; for Minutes = 30
                    // at 10:00, it is 10:30.
                    requestContactModel.EstimateTime = DateTime.Now.AddMinutes(ContactTime.Minutes);

                    listMessages.Add(new MessageVariableModel { Key = "Ciudad", Value = City });
                    listMessages.Add(new MessageVariableModel { Key = "Asunto", Value = Subject });
                    listMessages.Add(new MessageVariableModel { Key = "Tiempo de llamada", Value = ContactTime.Description });

                    List<string> listAccounts = new List<string>();
                    // Only the parent account's trimmed client code is sent, as a one-item list.
                    listAccounts.Add(_accountParent.Client.Trim());

                    requestContactModel.Accounts = listAccounts;
                    requestContactModel.MessageVariables = listMessages;
                    response = await _utilService.RequestContactAsync(requestContactModel);
                    // Recomputed after the call returns, so the time passed to ConfirmCallPage
                    // counts from the reply rather than from before the request.
                    requestContactModel.EstimateTime = DateTime.Now.AddMinutes(ContactTime.Minutes);
                }

                // Success is read from the reply text: either the mail-sent phrase or the
                // substring 200 anywhere in it. A null reply throws here and ends in the catch.
                bool isValid = response.Contains("Correo enviado exitosamente") || response.Contains("200");
                if (isValid)
                {
                    NavigationParameters parameters = new NavigationParameters();
                    parameters.Add("CallInfo", requestContactModel);
                    await NavigationService.NavigateAsync("ConfirmCallPage", parameters);
                }
                else
                {
                    LoadingComponent.Dispose();
                    await DialogsComponent.Alert("Se ha presentado un inconveniente programando su llamada");
                }
            }
            catch (Exception ex)
            {
                // Errors from the request or from navigation end here; the loading component is
                // disposed before ExceptionHelper handles the error.
                LoadingComponent.Dispose();
                await ExceptionHelper.Handle(ex, this);
            }
        }
        #endregion
    }
}
