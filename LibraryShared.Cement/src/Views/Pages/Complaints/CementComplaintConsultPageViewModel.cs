/*
 * Drives the complaint consult screen for this app. Navigation supplies the chosen account, which
 * is stored in Address and tracked. GetComplaintList builds a history request from that account,
 * the stored NIT preference and the base class's id and date fields, then maps the service's
 * response into item view models. Until OnNavigatedTo receives an account, Address is null and the
 * request carries no client id. Project options are read synchronously from the account service.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using Common.Base.Dependencies.Preferences;
using Constants.Base;
using Domain.Cemento.Models;
using Domain.Cemento.Services;
using Domain.Response.Complaints;
using VeldaNix.Cement.Utils.DataParty;
using LibraryShared.Classes.Helpers;
using LibraryShared.Enums;
using LibraryShared.ViewModels.Domain.Complaint;
using LibraryShared.ViewModels.Pages;
using LibraryShared.Views.Pages.Complaints;
using Prism.Common;
using Prism.Navigation;
using Xamarin.Forms;
using DomainConstants = Constants.Base.GlobalConfig;
using Common.Base.Dependencies.Mapper;

namespace LibraryShared.Cement.Views.Pages.Complaints
{
	public class CementComplaintConsultPageViewModel : ComplaintConsultPageViewModel
	{
		private readonly IAccountService _accountService;
		private readonly IComplaintsService _complaintsService;
		private readonly IUserPreferencesDependency _userPreferences;
		private readonly IMapper _mapper;

		/// <summary>
		/// Holds the account chosen before navigation. GetFilterModel casts it to AccountModel, so
		/// only an AccountModel or null may be stored here.
		/// </summary>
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

		public override string ProjectTitle
		{
			// Read fresh each time without change notification, so bindings see a new IsMassive()
			// result only when they re-read the property.
			get => _accountService.IsMassive() ? "Selecciona un\nPunto de venta" : "Selecciona un proyecto";
		}


		public CementComplaintConsultPageViewModel(INavigationService navigationService,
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

			// Address and tracking are set only when the caller passed an AccountModel under this
			// key; otherwise the previous Address stays.
			if (parameters.TryGetValue("SelectedAccount", out AccountModel selectedAccount))
			{
				Address = selectedAccount;
				DataPartyHelper.TrackingDataParty(MasterPageEnum.Cement, nameof(CementComplaintConsultPage), "RECLAMOS", DataPartyAccountUtil.GetDataPartyAccountModel(selectedAccount));
			}
		}
		public override Task<List<object>> GetProyets()
		{
			var accounts = _accountService.GetAllAccounts(true, true);
			// The accounts are loaded synchronously and wrapped in a completed task; Cast<object>
			// fits the base signature.
			return Task.FromResult(accounts.Cast<object>().ToList());
		}

		public override async Task<ObservableCollection<ComplaintHistoryItemViewModel>> GetComplaintList()
		{

			var historyRequest = GetFilterModel();

			var complaintHistories = await _complaintsService.GetComplaintHistory(historyRequest);

			var complaintHistoriesCollection = new ObservableCollection<ComplaintHistoryResponseModel>(complaintHistories);

			return _mapper.Map<ObservableCollection<ComplaintHistoryItemViewModel>>(complaintHistoriesCollection);
		}

		Domain.Request.Complaints.ComplaintsHistoryRequestModel GetFilterModel()
		{
			var historyRequest = new Domain.Request.Complaints.ComplaintsHistoryRequestModel
			{
				Page = 1,
				Skip = 1
			};
			// A null or empty ComplaintId is sent as null, and unset dates stay null. Set dates
			// print with a literal T and Z, with no UTC conversion.
			var filter = new Domain.Request.Complaints.ComplaintsHistoryFilterModel
			{
				AccountId = _userPreferences.GetStoredStringValue(DomainConstants.CURRENT_NIT),
				ClientId = ((AccountModel)Address)?.Client,
				ComplaintOriginId = 1,
				ComplaintId = string.IsNullOrEmpty(ComplaintId) ? null : ComplaintId,
				StartDate = InitialDateFilter?.ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'"),
				EndDate = EndDateFilter?.ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'")
			};
			historyRequest.Filter = filter;
			return historyRequest;
		}

		protected override async void GoToNewComplaint()
		{
			await NavigationService.NavigateAsync(nameof(CementNewComplaintPage));
		}
	}
}
