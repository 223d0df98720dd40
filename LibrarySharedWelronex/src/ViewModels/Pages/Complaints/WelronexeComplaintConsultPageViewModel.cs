using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using Common.Base.Dependencies.Mapper;
using Common.Base.Dependencies.Preferences;
using Constants.Base;
using Domain.Cemento.Services;
using Domain.Request.Complaints;
using Domain.Response.Complaints;
using Domain.Welronexo.Models;
using LibraryShared.ViewModels.Domain.Complaint;
using LibraryShared.ViewModels.Pages;
using Prism.Navigation;
using IAccountService = Domain.Welronexo.Services.IAccountService;

namespace LibraryShared.Welronex.ViewModels.Pages.Complaints
{
    /// <summary>
    /// Welronexe complaint history, on the company's complaints service (the one cement uses).
    /// Filters come from the selected project, the complaint number and the base class's date range.
    /// </summary>
    public class WelronexeComplaintConsultPageViewModel : ComplaintConsultPageViewModel
    {
        private readonly IAccountService _accountService;
        private readonly IComplaintsService _complaintsService;
        private readonly IUserPreferencesDependency _userPreferences;
        private readonly IMapper _mapper;

        private object _address;
        private string _complaintId;

        public override object Address
        {
            get => _address;
            set => SetProperty(ref _address, value);
        }

        public override string ComplaintId
        {
            get => _complaintId;
            set => SetProperty(ref _complaintId, value);
        }

        public override string ProjectTitle => "Selecciona un proyecto";

        public WelronexeComplaintConsultPageViewModel(INavigationService navigationService,
            IMapperDependency mapperDependency,
            IUserPreferencesDependency userPreferences,
            IAccountService accountService,
            IComplaintsService complaintsService) : base(navigationService)
        {
            _accountService = accountService;
            _userPreferences = userPreferences;
            _complaintsService = complaintsService;
            _mapper = mapperDependency.GetMapper();
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            if (parameters.TryGetValue("SelectedAccount", out AccountModel selectedAccount))
                Address = selectedAccount;
        }

        public override async Task<List<object>> GetProyets()
        {
            return (await _accountService.GetAccounts()).Cast<object>().ToList();
        }

        public override async Task<ObservableCollection<ComplaintHistoryItemViewModel>> GetComplaintList()
        {
            var historyRequest = new ComplaintsHistoryRequestModel
            {
                Page = 1,
                Skip = 1,
                Filter = new ComplaintsHistoryFilterModel
                {
                    AccountId = _userPreferences.GetStoredStringValue(GlobalConfig.CURRENT_NIT),
                    ClientId = ((AccountModel)Address)?.ChildCode,
                    ComplaintId = string.IsNullOrEmpty(ComplaintId) ? null : ComplaintId,
                    StartDate = InitialDateFilter?.ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'"),
                    EndDate = EndDateFilter?.ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'")
                }
            };

            var complaintHistories = await _complaintsService.GetComplaintHistory(historyRequest);

            return _mapper.Map<ObservableCollection<ComplaintHistoryItemViewModel>>(new ObservableCollection<ComplaintHistoryResponseModel>(complaintHistories));
        }

        /// <summary>
        /// The welronexe line has no page to file a complaint (none is named in its navigation),
        /// so the button leads nowhere.
        /// </summary>
        protected override void GoToNewComplaint()
        {
        }
    }
}
