/*
 * A "write to us" contact form. The constructor loads the logged-in user and the parent account
 * once, and LoadData prefills name and email from that user while clearing subject and
 * description. The same reset runs after a successful send. SendContact checks the required fields
 * and builds a RequestContactModel with the fixed title, subject and comments as message
 * variables, and the parent account's trimmed client code. It then sends the model through
 * IUtilService and chooses the alert from the response text.
 */
using Domain.Base.Models;
using Domain.Base.Models.Utils;
using Domain.Base.Services;
using Domain.Base.Services.PortalLogin;
using Domain.Cemento.Models;
using Domain.Cemento.Services;
using LibraryShared.Classes.Helpers;
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace LibraryShared.ViewModels.Views.Options
{
    public class WriteForUsViewModel : ViewModelBase
    {
        private IUserPortalLoginService _userService;
        private IAccountService _accountService;
        private IUtilService _utilService;

        /// <summary>
        /// Both are fetched once in the constructor, so later changes to the user or account are
        /// not seen by this instance.
        /// </summary>
        private UserModel _user;
        private AccountModel _accountParent;

        private string _name;

        public string Name
        {
            get => _name;
            set
            {
                if (string.Equals(_name, value, StringComparison.Ordinal)) return;
                _name = value;
                OnPropertyChanged();
            }
        }

        private string _email;

        public string Email
        {
            get => _email;
            set
            {
                if (string.Equals(_email, value, StringComparison.Ordinal)) return;
                _email = value;
                OnPropertyChanged();
            }
        }

        private string _subject;

        public string Subject
        {
            get => _subject;
            set
            {
                if (string.Equals(_subject, value, StringComparison.Ordinal)) return;
                _subject = value;
                OnPropertyChanged();
            }
        }

        private string _description;

        public string Description
        {
            get => _description;
            set
            {
                if (string.Equals(_description, value, StringComparison.Ordinal)) return;
                _description = value;
                OnPropertyChanged();
            }
        }

        public WriteForUsViewModel(INavigationService navigationService,
            IUserPortalLoginService userService,
            IAccountService accountService,
            IUtilService utilService) : base(navigationService)
        {
            _utilService = utilService;
            _userService = userService;
            _accountService = accountService;
            _user = _userService.GetUser();
            _accountParent = _accountService.GetAccountParent();
            // Runs in the constructor so the form is prefilled before the page appears. It needs
            // GetUser to have returned a user.
            LoadData();
        }

        /// <summary>
        /// Returns the message for the first missing field, or an empty string when the form is
        /// valid. Description is optional. Example: with Name set and both Email and Subject empty,
        /// the result is "Ingrese el correo".
        /// </summary>
        private string IsFormValid()
        {
            if (string.IsNullOrEmpty(Name)) return "Ingrese el nombre";
            else if (string.IsNullOrEmpty(Email)) return "Ingrese el correo";
            else if (string.IsNullOrEmpty(Subject)) return "Ingrese el asunto";
            else return string.Empty;
        }

        public ICommand SendContactCommand => new DelegateCommand(async () => await SendContact());

        private async System.Threading.Tasks.Task SendContact()
        {
            var formValid = IsFormValid();
            // A non-empty message means a required field is missing. The alert is shown and
            // nothing is sent.
            if (!string.IsNullOrEmpty(formValid))
            {
                await DialogsComponent.Alert(formValid, "Aceptar", null);
                return;
            }

            var requestContactModel = new RequestContactModel();
            // Starts empty, so the success check below never sees a null response from this method
            // itself.
            var response = string.Empty;

            try
            {
                using (LoadingComponent.Show())
                {
                    var listMessages = new List<MessageVariableModel>();

                    requestContactModel.ContactTypeId = 1;
                    requestContactModel.Name = Name;
                    requestContactModel.Email = Email;
                    requestContactModel.MessageTitle = "Escríbenos";
                    listMessages.Add(new MessageVariableModel { Key = "Asunto", Value = Subject });
                    listMessages.Add(new MessageVariableModel { Key = "Comentarios", Value = Description });
                    var listAccounts = new List<string>();
                    // Only the parent account's client code is sent, with surrounding whitespace
                    // removed.
                    listAccounts.Add(_accountParent.Client.Trim());
                    requestContactModel.Accounts = listAccounts;
                    requestContactModel.MessageVariables = listMessages;

                    // Awaited inside the using block, so the loading indicator stays up for the
                    // whole request.
                    response = await _utilService.RequestContactAsync(requestContactModel);
                }
                
                // Both tests are substring checks, so either marker anywhere in the response text
                // counts as success.
                if (response.Contains("Correo enviado exitosamente") || response.Contains("200"))
                {
                    var parameters = new NavigationParameters { { "CallInfo", requestContactModel } };
                    await DialogsComponent.Alert("¡Tu mensaje ha sido enviado con éxito!", "Aceptar", null);
                    // Clears subject and description and restores name and email from the stored
                    // user, ready for another message.
                    LoadData();
                }
                else
                {
                    LoadingComponent.Dispose();
                    await DialogsComponent.Alert("Se ha presentado un inconveniente enviando el mensaje", "Aceptar", null);
                }
            }
            catch (Exception ex)
            {
                LoadingComponent.Dispose();
                await ExceptionHelper.Handle(ex, this);
            }
        }

        private void LoadData()
        {
            Name = _user.Name;
            Email = _user.Email;
            // Cleared to null rather than empty. IsFormValid treats both as missing, so Subject
            // must be typed again.
            Subject = null;
            Description = null;
        }
    }
}
