/*
 * Supplies the cement data and the submission step for the shared new-complaint form, drawing on
 * IComplaintsService and IAccountService. Products load once in Initialize. Categories are fetched
 * for the current Product, and subjects for the current Product and Category, so each list depends
 * on the earlier choices. OnNavigatedTo can preselect the account and subject passed in navigation
 * parameters. SendComplaint builds the request from those selections and the form fields, and
 * returns a confirmation message holding the new ComplaintId.
 */
using Domain.Cemento.Models;
using Domain.Cemento.Services;
using Domain.Response.Complaints;
using LibraryShared.Classes.Helpers;
using LibraryShared.ViewModels.Pages.Complaints;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LibraryShared.Cement.ViewModels.Pages.Complaints
{
    public class CementNewComplaintPageViewModel : NewComplaintPageViewModel
    {
        #region PRIVATE FIELDS
        private readonly IAccountService _accountService;
        private readonly IComplaintsService _complaintsService;
        private object _addressProject;
        private object _subject;

        #endregion

        #region PROPERTIES
        public override object AddressProject { get => _addressProject; set => SetProperty(ref _addressProject, value); }
        public override object Subject { get => _subject; set => SetProperty(ref _subject, value); }
        /// <summary>
        /// Label for the account selector: the point-of-sale wording when IsMassive returns true,
        /// otherwise the project wording. It is evaluated on every read, so it follows the account
        /// service's current state.
        /// </summary>
        public override string ProjectType => _accountService.IsMassive() ? "Punto de venta" : "Proyecto";

        #endregion
        #region HOOKS
        public CementNewComplaintPageViewModel(
            INavigationService navigationService,
            IComplaintsService complaintsService,
            IAccountService accountService) : base(navigationService)
        {
            _accountService = accountService;
            _complaintsService = complaintsService;
        }
        #endregion
        #region METHODS

        /// <summary>
        /// This method is async void, so no exception can reach the caller; the catch leaves the
        /// page and passes the error to ExceptionHelper. The using block disposes the loading
        /// indicator even when GetProducts throws.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            try
            {
                using (LoadingComponent.Show())
                {
                    Products = await _complaintsService.GetProducts();

                }
            }
            catch (Exception ex)
            {
                NavigationService.GoBackAsync();
                await ExceptionHelper.Handle(ex, this);
            }


        }
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            // Only an AccountModel stored under SelectedAccount is accepted; it becomes
            // AddressProject, and a tracking event is recorded for that account.
            if (parameters.TryGetValue("SelectedAccount", out AccountModel project))
            {
                AddressProject = project;
                DataPartyHelper.TrackingDataParty(Enums.MasterPageEnum.Home, "CementComplaintConsultPage", "RECLAMOS", VeldaNix.Cement.Utils.DataParty.DataPartyAccountUtil.GetDataPartyAccountModel(project));
            }

            if (parameters.TryGetValue("SubjectSelected", out ComplaintSubjectResponseModel subject))
            {
                Subject = subject;
            }
        }

        protected override Task<List<object>> GetProjects()
        {
            // The accounts are boxed to object to match the base list type. The lookup is
            // synchronous, so the list is wrapped in a completed task.
            var projects = _accountService.GetAllAccounts(true);
            return Task.FromResult(projects.Cast<object>().ToList());
        }

        protected override async Task<List<string>> GetCategory()
        {
            var accounts = await _complaintsService.GetComplaintCategories(Product);

            return accounts;
        }

        protected override async Task<List<object>> GetSubject()
        {
            var subject = await _complaintsService.GetComplaintSubjects(Product, Category);
            return subject.Cast<object>().ToList();
        }

        /// <summary>
        /// The casts expect AddressProject to hold an AccountModel and Subject to hold a
        /// ComplaintSubjectResponseModel. Any other type throws InvalidCastException, and a null
        /// value throws on member access.
        /// </summary>
        protected override async Task<string> SendComplaint()
        {
            var complaintrRequest = new global::Domain.Request.Complaints.ConfirmComplaintRequestModel
            {
                ClientId = ((AccountModel)AddressProject).Client,
                ComplaintOriginId = 1,
                ComplaintSubjectId = ((ComplaintSubjectResponseModel)Subject).ComplaintSubjectId,
                Detail = ComplaintMessage.Value,
                PhoneNumber = Phone.GetValue(),
                Email = MailField.GetValue()
            };

            var response = await _complaintsService.ConfirmNewComplaint(complaintrRequest);

            return $"Se ha registrado el reclamo exitosamente, su código de reclamo es: {response.ComplaintId}";
        }
        #endregion

    }
}
