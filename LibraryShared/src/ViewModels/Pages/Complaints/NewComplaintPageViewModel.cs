/*
 * Provides the shared logic for a new-complaint form. The user picks a project, product, category
 * and subject through one modal "SelectAccountPopupPage", then fills in contact and message fields
 * and submits. The popup sends choices back as navigation parameters, and OnNavigatedTo applies
 * them; an earlier choice clears the later ones so they cannot go stale. Subclasses supply the
 * lists, the project and subject properties, and the call that sends the complaint. IsBusy blocks
 * project selection and submission from running twice at once.
 */
using Common.Base.Exceptions;
using Domain.Base.ValueObjects;
using LibraryShared.Classes.Helpers;
using LibraryShared.ViewModels.Domain;
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace LibraryShared.ViewModels.Pages.Complaints
{
    /// <summary>
    /// Subclasses must supply AddressProject, Subject, ProjectType and the four async data methods;
    /// the base class only handles navigation, validation and UI flow.
    /// </summary>
    public abstract class NewComplaintPageViewModel : ViewModelBase
    {
        private string product;
        private string category;
        private Phone phone = new Phone();
        private Email mailField = new Email();
        private FieldViewModel<string> complaintMessage = new FieldViewModel<string>();

        /// <summary>
        /// Subject is abstract, so the assignment here runs the subclass's setter while the base
        /// constructor is still running.
        /// </summary>
        public NewComplaintPageViewModel(INavigationService navigationService)
            : base(navigationService)
        {
            Category = null;
            Subject = null;
        }

        /// <summary>
        /// The two keys are checked one after the other. If the popup returns ProductSelected =
        /// "A", then Product becomes "A" and Category and Subject are cleared. A returned
        /// CategorySelected clears only Subject.
        /// </summary>
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            if (parameters.TryGetValue("ProductSelected", out string productSelected))
            {
                Product = productSelected;
                Category = null;
                Subject = null;
            }

            if (parameters.TryGetValue("CategorySelected", out string categorySelected))
            {
                Category = categorySelected;
                Subject = null;
            }
        }

        public abstract object AddressProject { get; set; }

        public string Product
        {
            get => product;
            set
            {
                // The comparison is ordinal and case-sensitive, and two nulls count as equal.
                // Setting the same value raises no change notification.
                if (string.Equals(product, value, StringComparison.Ordinal)) return;
                product = value;
                OnPropertyChanged(nameof(Product));
            }
        }

        public string Category
        {
            get => category;
            set
            {
                if (string.Equals(category, value, StringComparison.Ordinal)) return;
                category = value;
                OnPropertyChanged(nameof(Category));
            }
        }

        public Phone Phone
        {
            get => phone;
            set
            {
                if (object.Equals(phone, value)) return;
                phone = value;
                // UnfocusPhoneCommand is also announced as changed, because each read builds a new
                // command bound to whichever Phone instance is current.
                OnPropertyChanged(nameof(UnfocusPhoneCommand));
                OnPropertyChanged(nameof(Phone));
            }
        }

        public Email MailField
        {
            get => mailField;
            set
            {
                if (object.Equals(mailField, value)) return;
                mailField = value;
                // This is for the same reason as for Phone: the unfocus command has to be rebuilt
                // against the new Email instance.
                OnPropertyChanged(nameof(UnfocusEmailCommand));
                OnPropertyChanged(nameof(MailField));
            }
        }

        public FieldViewModel<string> ComplaintMessage
        {
            get => complaintMessage;
            set
            {
                // This compares through the getter, which returns the same field, so assigning the
                // same instance is a no-op.
                if (object.Equals(ComplaintMessage, value)) return;
                complaintMessage = value;
                OnPropertyChanged(nameof(ComplaintMessage));
            }
        }

        public abstract string ProjectType { get; }

        /// <summary>
        /// Count() counts characters. A 12-character ProjectType gives "Seleccione un\n\n" followed
        /// by the lowercased type, an extra blank line. An 8-character one gives a single line
        /// break before the lowercased type.
        /// </summary>
        public string ProjectTitle => $"Seleccione un\n{(ProjectType.Count() > 10 ? "\n" + ProjectType.ToLower() : ProjectType.ToLower())}";

        /// <summary>
        /// Subclasses fill this list; the product popup shows it as given, without any fetch.
        /// </summary>
        public List<string> Products { get; protected set; }

        public abstract object Subject { get; set; }

        /// <summary>
        /// Each property read creates a new DelegateCommand instance.
        /// </summary>
        public ICommand SelectProjectCommand => new DelegateCommand(async () => await SelectProject());

        public ICommand SelectProductCommand => new DelegateCommand(SelectProductCommandExecute);

        public ICommand SelectCategoryCommand => new DelegateCommand(SelectCategoryCommandExecute);

        public ICommand SelectSubjectCommand => new DelegateCommand(SelectSubjectCommandExecute);

        public ICommand SendComplaintCommand => new DelegateCommand(async () => await SendClaim());

        public ICommand UnfocusEmailCommand => new DelegateCommand(() => MailField.Validate());

        public ICommand UnfocusPhoneCommand => new DelegateCommand(() => Phone.Validate());

        /// <summary>
        /// No CustomReturnParameter is sent here, unlike the product, category and subject popups.
        /// If GetProjects or navigation throws, the error goes to ExceptionHelper and IsBusy is
        /// still reset afterwards.
        /// </summary>
        private async System.Threading.Tasks.Task SelectProject()
        {
            if (IsBusy) return;
            try
            {
                using (LoadingComponent.Show())
                {
                    IsBusy = true;
                    var accounts = await GetProjects();
                    var parameters = new NavigationParameters
                    {
                        { "ProjectTitle", ProjectType },
                        { "AccountList", accounts },
                    };

                    await NavigationService.NavigateAsync($"SelectAccountPopupPage", parameters, useModalNavigation: true);
                }
            }
            catch (Exception ex)
            {
                await ExceptionHelper.Handle(ex, this);
            }

            IsBusy = false;
        }

        /// <summary>
        /// This runs without a busy check, a loading indicator or exception handling, because it
        /// needs no fetch first.
        /// </summary>
        private async void SelectProductCommandExecute()
        {
            var parameters = new NavigationParameters
            {
                { "ProjectTitle", "Seleccione un\nproducto" },
                { "AccountList", Products },
                { "CustomReturnParameter", "ProductSelected" }
            };

            await NavigationService.NavigateAsync($"SelectAccountPopupPage", parameters, useModalNavigation: true);
        }

        /// <summary>
        /// Because this is async void, exceptions must be caught here, or they would escape to the
        /// synchronization context. The loading indicator stays up until the popup navigation
        /// finishes.
        /// </summary>
        private async void SelectCategoryCommandExecute()
        {
            try
            {
                using (LoadingComponent.Show())
                {
                    var category = await GetCategory();
                    var parameters = new NavigationParameters
                    {
                        { "ProjectTitle", "Seleccione una\ncategoría" },
                        { "AccountList", category },
                        { "CustomReturnParameter", "CategorySelected" }
                    };

                    await NavigationService.NavigateAsync($"SelectAccountPopupPage", parameters, useModalNavigation: true);
                }
            }
            catch (Exception ex)
            {
                await ExceptionHelper.Handle(ex, this);
            }
        }

        /// <summary>
        /// The selected subject returns under the "SubjectSelected" key, which OnNavigatedTo does
        /// not read.
        /// </summary>
        private async void SelectSubjectCommandExecute()
        {
            try
            {
                using (LoadingComponent.Show())
                {
                    var subject = await GetSubject();
                    var parameters = new NavigationParameters
                    {
                        { "ProjectTitle", "Seleccione el\nasunto" },
                        { "AccountList", subject },
                        { "CustomReturnParameter","SubjectSelected" }
                    };

                    await NavigationService.NavigateAsync($"SelectAccountPopupPage", parameters, useModalNavigation: true);
                }
            }
            catch (Exception ex)
            {
                await ExceptionHelper.Handle(ex, this);
            }
        }

        /// <summary>
        /// Validation failures are thrown as WsControlledErrorException, so they reach the same
        /// catch as service errors and are shown through ExceptionHelper.
        /// </summary>
        private async System.Threading.Tasks.Task SendClaim()
        {
            if (IsBusy) return;

            try
            {
                IsBusy = true;
                IsComplaintValid();

                string response;

                // The loading indicator covers only the service call, so it is closed before the
                // response alert appears.
                using (LoadingComponent.Show())
                {
                    response = await SendComplaint();
                }

                // ReloadClaims = true goes to the previous page on the way back after a successful
                // submission.
                var parameters = new NavigationParameters
                {
                    { "ReloadClaims", true }
                };

                await DialogsComponent.Alert(response);
                await NavigationService.GoBackAsync(parameters);
            }
            catch (Exception ex)
            {
                ExceptionHelper.Handle(ex, this);
            }
            finally
            {
                // IsBusy is cleared in finally, whether the submission succeeded, failed
                // validation or threw.
                IsBusy = false;
            }
        }

        /// <summary>
        /// The checks run in form order, and the first missing item throws, so the user sees one
        /// message at a time. Phone and MailField are not checked here.
        /// </summary>
        private void IsComplaintValid()
        {
            if (AddressProject == null)
                throw new WsControlledErrorException($"Por favor selecciona el {ProjectType} asociado a tu reclamo.");

            if (string.IsNullOrEmpty(Product))
                throw new WsControlledErrorException($"Por favor selecciona el producto asociado a tu reclamo");

            if (string.IsNullOrEmpty(Category))
                throw new WsControlledErrorException($"Por favor selecciona la categoría asociado a tu reclamo");

            if (Subject == null)
                throw new WsControlledErrorException($"Por favor selecciona el asunto asociado a tu reclamo");

            if (string.IsNullOrEmpty(ComplaintMessage.Value))
                throw new WsControlledErrorException("Por favor describe una descripción de tu reclamo");
        }

        /// <summary>
        /// These return the items shown in the popups; GetProjects and GetSubject return objects,
        /// and GetCategory returns strings.
        /// </summary>
        protected abstract System.Threading.Tasks.Task<List<object>> GetProjects();

        protected abstract System.Threading.Tasks.Task<List<string>> GetCategory();

        protected abstract System.Threading.Tasks.Task<List<object>> GetSubject();

        /// <summary>
        /// This returns the text that SendClaim shows in an alert before navigating back.
        /// </summary>
        protected abstract System.Threading.Tasks.Task<string> SendComplaint();
    }
}
