/*
 * Supplies the shared invoice query page with invoice pages, project choices, PDF links and the
 * account to pay, using the account and payment services. Accounts are fetched once and cached,
 * with a synthetic whole-company entry placed first. That cached list feeds the project picker,
 * the default job code in invoice filters and the pay request. Arriving at the page stores the
 * selected account in Address and tracks the visit. Leaving it backwards publishes a home-tab
 * event while a static flag allows it, and an alert modal is shown during initialization, guarded
 * by another static flag.
 */
using AutoMapper;
using Base.Infraestructure.DTO.PaymentPlaceToPay;
using Common.Base.Dependencies.Mapper;
using Common.Base.Dependencies.Preferences;
using Common.Base.Exceptions;
using Constants.Base;
using Domain.Base.Response.Alerts;
using Domain.Base.Services;
using Domain.Base.Services.PortalLogin;
using Domain.Welronexo.Models;
using Domain.Welronexo.Models.Request;
using Domain.Welronexo.Services;
using Domain.Services;
using LibraryShared.Classes.Constants;
using LibraryShared.Classes.Dependencies;
using LibraryShared.Classes.Events;
using LibraryShared.Classes.Helpers;
using LibraryShared.Enums;
using LibraryShared.ViewModels.Domain.Invoices;
using LibraryShared.ViewModels.Pages.InvoicesQuery;
using Newtonsoft.Json;
using Prism.Events;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using VeldaNix.Welronex.Utils.DataParty;
using LibraryShared.ViewModels;
using ExceptionHelper = LibraryShared.Classes.Helpers.ExceptionHelper;

namespace LibraryComplement.Welronex.ViewModels.Pages.InvoicesQuery
{
    internal class WelronexeInvoicesQueryPageViewModel : InvoicesQueryPageViewModelBase
    {
        private readonly IAccountService _accountService;
        private readonly IMapper _mapper;
        private readonly IPaymentService _paymentService;
        private readonly IUserPreferencesDependency _userPreferences;
        private readonly IAlertsService _alertsService;
        private readonly IEventAggregator _eventAggregator;
        private readonly IApplicationService _applicationService;
        /// <summary>
        /// Account cache filled by the first GetAccountList call; null means not loaded yet, and
        /// this class never clears it.
        /// </summary>
        private List<AccountModel> _accountList;
        
        private string _projectTitle = "Proyecto";

        public override string ProjectTitle
        {
            get => _projectTitle;
            set
            {
                // Skips the change notification when the title is unchanged, using ordinal string
                // comparison.
                if (string.Equals(_projectTitle,value)) return;
                
                _projectTitle = value;
                OnPropertyChanged(nameof(ProjectTitle));
            }
        }

        public WelronexeInvoicesQueryPageViewModel(
            INavigationService navigationService,
            IMapperDependency mapperDependency,
            IUserPreferencesDependency userPreferences,
            IPaymentService paymentService,
            IAlertsService alertsService,
            IFileService fileService,
            IApplicationService applicationService,
            IEventAggregator eventAggregator,
            IUtilService utilService,
            IWebCheckOutPaymentService webCheckOut,
            IAccountService accountService)
            : base(navigationService, fileService, utilService, webCheckOut)
        {
            _accountService = accountService;
            _paymentService = paymentService;
            _userPreferences = userPreferences;
            _alertsService = alertsService;
            _eventAggregator = eventAggregator;
            _applicationService = applicationService;
            _mapper = mapperDependency.GetMapper();
        }

        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            // ShowInformativeModal is async void, so Initialize returns before the alert request
            // finishes; its exceptions are caught inside that method.
            ShowInformativeModal();
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // Address changes only when the navigation carries an AccountModel under this key;
            // otherwise the earlier value stays.
            if (parameters.TryGetValue("SelectedAccount", out AccountModel account))
            {
                Address = account;
                DataPartyHelper.TrackingDataParty(MasterPageEnum.Client, "WelronexeInvoicesQueryPage", "CONSULTA FACTURAS", DataPartyAccountUtil.GetDataPartyAccountModel(account));
            }
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);

            // With null parameters the null-conditional yields null, which is not Back, so nothing
            // is published.
            if (parameters?.GetNavigationMode() == NavigationMode.Back)
            {
                // The flag is static and is set right after publishing, so every later back
                // navigation from any instance skips the event until other code resets the flag.
                if (!WelronexeNavigationStatics.HomeModalShowed)
                {
                    _eventAggregator.GetEvent<SelectHomeWelronexeTabEvent>().Publish();
                    WelronexeNavigationStatics.HomeModalShowed = true;
                }
            }
        }

        /// <summary>
        /// The filter is rebuilt from the current account and date fields on every call, so each
        /// page request reflects the latest filter values.
        /// </summary>
        public override async Task<ObservableCollection<InvoiceItemViewModel>> GetComplaintList(int page)
        {
            var historyRequest = await GetFilterModel();

            var invoices = await _paymentService.GetInvoices(historyRequest, page);

            return _mapper.Map<ObservableCollection<InvoiceItemViewModel>>(invoices);
        }

        public override async Task<List<object>> GetProyets()
        {
            var accounts = await GetAccountList();
            // The base page expects plain objects; the list includes the whole-company entry at
            // index 0.
            return accounts.Select(x => (object)x).ToList();
        }

        public override async Task<string> GetUrlPDF(string InvoiceID)
        {
            return await _paymentService.GetUrlInvoicePDF(InvoiceID);
        }

        protected override void RegisterPay(InvoiceItemViewModel viewModel)
        {
            var properties = new Dictionary<string, string> { { "billNumber", viewModel.BillNumber } };
            // The tracked account comes from the current Address, with the invoice's bill number
            // added as an extra property.
            DataPartyHelper.TrackingDataParty(MasterPageEnum.Client, "WelronexeInvoicesQueryPage", "BOTON PAGOS", DataPartyAccountUtil.GetDataPartyAccountModel((AccountModel)Address, properties));
        }

        protected override void RegisterPDFDownload(InvoiceItemViewModel viewModel)
        {
            var properties =  new Dictionary<string, string> { { "billNumber", viewModel.BillNumber } };
            DataPartyHelper.TrackingDataParty(MasterPageEnum.Client, "WelronexeInvoicesQueryPage", "FACTURAS PDF", DataPartyAccountUtil.GetDataPartyAccountModel((AccountModel)Address, properties));
        }

        protected override async Task<WebCheckOutPaymentAccountRequest> SetAccountToPay()
        {
            // First() is the whole-company entry inserted by GetAccountList, so the code and
            // parent code are both the first service account's ClientCode, with the stored NIT.
            var account = (await GetAccountList()).First();
            return new WebCheckOutPaymentAccountRequest
            {
                AccountCode = account.ClientCode.Trim(),
                AccountName = account.WorkName.Trim(),
                AccountNIT = account.Nit.Trim(),
                AccountParentCode = account.ClientCode.Trim()
            };
        }

        private async Task<InvoiceRequestModel> GetFilterModel()
        {
            var accounts = await GetAccountList();

            // When Address is null, JobCode falls back to the whole-company entry's ClientCode and
            // CustomerCode stays null. Unset date filters stay null, and set ones become two-digit
            // day and month plus a four-digit year.
            var historyRequest = new InvoiceRequestModel
            {
                JobCode = ((AccountModel)Address)?.ChildCode ?? accounts.First().ClientCode,
                CustomerCode = ((AccountModel)Address)?.ClientCode,
                Nit = _userPreferences.GetStoredStringValue(GlobalConfig.CURRENT_NIT),
                EmisionFromDate = _emisionInitialDateFilter?.ToString("dd/MM/yyyy"),
                EmisionUntilDate = _emisionEndDateFilter?.ToString("dd/MM/yyyy"),
                ExpirationFromDate = _expInitialDateFilter?.ToString("dd/MM/yyyy"),
                ExpirationUntilDate = _expEndDateFilter?.ToString("dd/MM/yyyy"),
                BillNumber = InvoiceId
            };

            return historyRequest;
        }
        
        private async void ShowInformativeModal()
        {
            // The flag is static, so the modal is shown at most once across page instances.
            if (WelronexeNavigationStatics.QueryModalShowed) return;

            GeneralAlertsResponseModel alert = null;
            
            try
            {
                // Disposing the loading handle at the end of the using block also covers the early
                // return and the exception path.
                using (LoadingComponent.Show())
                {
                    alert = await _alertsService.GetGeneralAlerts(Common.Base.Enum.Alerts.AlertSectionEnum.PaymentQuery);

                    // Returning here skips setting QueryModalShowed, so a later initialization
                    // asks for the alert again.
                    if (!alert.AlertState) return;
                    
                    // Type 2 shows only the image, types 3 and 4 show text and image, and type 1
                    // shows only text. Any other type shows nothing, but the flag is still set.
                    switch (alert.ModalTypeID)
                    {
                        case 2:
                            DialogsComponent.MirelorAlert(string.Empty,alert.ModalImageURL);
                            break;
                        case 3:
                        case 4:
                            DialogsComponent.MirelorAlert(alert.ModalText, alert.ModalImageURL);
                            break;
                        case 1:
                            DialogsComponent.MirelorAlert(alert.ModalText, null);
                            break;
                    }
                }
            }
            catch (Exception exception)
            {
                // If the service call threw, alert is still null and serializes as "null".
                var properties = new Dictionary<string, string> { { "AlertResponse", JsonConvert.SerializeObject(alert) } };
                
                ExceptionHelper.Handle(new WSInvisibleError(exception.Message), this, properties);
            }
            
            // Reached after a shown or skipped-by-type modal, or after an exception, but not after
            // the inactive-alert return.
            WelronexeNavigationStatics.QueryModalShowed = true;
        }
        
        private async Task<List<AccountModel>> GetAccountList()
        {
            // The first completed call stores the list, and every later call returns the same list
            // instance.
            if (_accountList != null) return _accountList;

            _accountList = await _accountService.GetAccounts();

            // For example, service accounts [A with code X, B] become [company entry with code X,
            // A, B]. The entry's ClientCode is read before the insert, so it copies the first real
            // account.
            _accountList.Insert(0, new AccountModel
            {
                WorkName = "TODA LA COMPAÑÍA",
                ClientCode = _accountList.First().ClientCode,
                Nit = _userPreferences.GetStoredStringValue(GlobalConfig.CURRENT_NIT)
            });
            return _accountList;
        }
    }
}
