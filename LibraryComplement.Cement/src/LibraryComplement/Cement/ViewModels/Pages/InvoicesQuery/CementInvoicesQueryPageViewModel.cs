/*
 * Lists, filters and pays cement invoices for the selected account by supplying the
 * account-specific hooks of the shared invoices-query base page. The page title follows
 * SyncAccountsListener events. Initialize shows the query-section alert modal once per session,
 * tracked by a static flag. Navigating back from this page publishes SelectHomeCementTabEvent
 * once, which makes the home page show its landing alert. Invoice requests, payment accounts and
 * tracking events all use the account passed in as "SelectedAccount" when there is one, and fall
 * back to the parent account otherwise.
 */
using System;
using System.Collections.Generic;
using Common.Base.Dependencies.Mapper;
using Common.Base.Dependencies.Preferences;
using Common.Base.Enum.Alerts;
using Common.Base.Exceptions;
using Domain.Base.Response.Alerts;
using Domain.Base.Services;
using Domain.Cemento;
using Domain.Cemento.Models;
using Domain.Cemento.Request.Payment;
using Domain.Cemento.Response.Payment;
using Domain.Cemento.Services;
using Domain.Services;
using VeldaNix.Cement.Utils.DataParty;
using LibraryShared.Classes;
using LibraryShared.Classes.Constants;
using LibraryShared.Classes.Dependencies;
using LibraryShared.Classes.Events;
using LibraryShared.Classes.Helpers;
using LibraryShared.Enums;
using LibraryShared.ViewModels.Domain.Invoices;
using LibraryComplement.Cement.Views.Pages.InvoicesQuery;
using Newtonsoft.Json;
using Prism.Events;
using Prism.Navigation;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using Constants.Base;
using Domain.Base.Services.PortalLogin;
using Xamarin.Forms;
using Base.Infraestructure.DTO.PaymentPlaceToPay;

namespace LibraryComplement.Cement.ViewModels.Pages.InvoicesQuery
{
    class CementInvoicesQueryPageViewModel : LibraryShared.ViewModels.Pages.InvoicesQuery.InvoicesQueryPageViewModelBase
    {
        private readonly IAccountService _accountService;
        private readonly IPaymentService _paymentService;
        private readonly IAlertsService _alertsService;
        private readonly IUserPreferencesDependency _userPreferences;
        private readonly IEventAggregator _eventAggregator;
        private readonly IApplicationService _applicationService;
        private readonly IMapper _mapper;

        public CementInvoicesQueryPageViewModel(INavigationService navigationService,
            IMapperDependency mapperDependency, IUserPreferencesDependency userPreferences,
            IPaymentService paymentService, IAlertsService alertsService, IFileService fileService,
            IUtilService utilService, IEventAggregator eventAggregator, IWebCheckOutPaymentService webCheckOut, IApplicationService applicationService, IAccountService accountService)
            : base(navigationService, fileService, utilService, webCheckOut)
        {
            _accountService = accountService;
            _paymentService = paymentService;
            _alertsService = alertsService;
            _userPreferences = userPreferences;
            _eventAggregator = eventAggregator;
            _applicationService = applicationService;
            _mapper = mapperDependency.GetMapper();
            // The subscription is made in the constructor, so each new instance registers its own
            // ShowProjectTitle handler.
            _eventAggregator.GetEvent<SyncAccountsListener>().Subscribe(ShowProjectTitle);
        }

        /// <summary>
        /// Shows " -- " until the first SyncAccountsListener event sets the title.
        /// </summary>
        public override string ProjectTitle { get; set; } = " -- ";

        private void ShowProjectTitle(bool ismasive) {
            ProjectTitle = ismasive ?  "Selecciona un\nPunto de venta" : "Selecciona un proyecto";
        }

        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            ShowInformativeModal();
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
            // Only back navigation triggers the home alert; forward navigations away from this
            // page leave the flag untouched.
            if (parameters?.GetNavigationMode() == NavigationMode.Back) {

                if (!CementNavigationStatics.HomeModalShowed)
                {
                    // Publishing this event runs the home page's landing-alert handler. The static
                    // HomeModalShowed flag is set right after, so this happens at most once while
                    // the flag stays true.
                    _eventAggregator.GetEvent<SelectHomeCementTabEvent>().Publish();
                    CementNavigationStatics.HomeModalShowed = true;
                }        
            }
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // Address is only replaced when the navigation parameters carry an AccountModel under
            // "SelectedAccount"; otherwise the previously set Address is kept.
            if (parameters.TryGetValue("SelectedAccount", out AccountModel selectedAccount))
            {
                Address = selectedAccount;               
                DataPartyHelper.TrackingDataParty(MasterPageEnum.Cement, nameof(CementInvoicesQueryPage), "CONSULTA FACTURAS", DataPartyAccountUtil.GetDataPartyAccountModel(selectedAccount));
            }
        }

        /// <summary>
        /// Called by the base class with a page number for paging. The filter built from the
        /// current fields is sent to the payment service, and each response is mapped to an item
        /// view model through AutoMapper.
        /// </summary>
        public override async Task<ObservableCollection<InvoiceItemViewModel>> GetComplaintList(int page)
        {
            InvoiceRequestModel historyRequest = GetFilterModel();

            List<InvoiceResponseModel> invoices = await _paymentService.GetInvoices(historyRequest, page);

            return _mapper.Map<ObservableCollection<InvoiceItemViewModel>>(invoices);
        }

        public override Task<List<object>> GetProyets()
        {
            // The results are cast to object because the base page's project picker works with an
            // untyped list.
            List<AccountModel> accounts = _accountService.GetAllAccounts(false,false);

            return Task.FromResult(accounts.Cast<object>().ToList());
        }

        private InvoiceRequestModel GetFilterModel()
        {
            // Picks the fallback client code from the parent account: ParentCode when it is
            // non-empty, otherwise Client. For example, a parent with ParentCode "" and Client
            // "C1" gives "C1". A null parent yields null.
            string client = string.IsNullOrEmpty(_accountService.GetAccountParent()?.ParentCode) ? _accountService.GetAccountParent()?.Client : _accountService.GetAccountParent()?.ParentCode;
            return new InvoiceRequestModel
            {
                ClientCode =   ((AccountModel)Address)?.Client ?? client,
                Nit = _userPreferences.GetStoredStringValue(GlobalConfig.CURRENT_NIT),
                EmisionFromDate = _emisionInitialDateFilter?.ToString("dd/MM/yyyy"),
                EmisionUntilDate = _emisionEndDateFilter?.ToString("dd/MM/yyyy"),
                ExpirationFromDate = _expInitialDateFilter?.ToString("dd/MM/yyyy"),
                ExpirationUntilDate = _expEndDateFilter?.ToString("dd/MM/yyyy"),
                BillNumber = InvoiceId
            };
        }

        protected override Task<WebCheckOutPaymentAccountRequest> SetAccountToPay()
        {
            // Pays for the selected account when there is one, otherwise for the parent account.
            AccountModel selectedAccount = ((AccountModel)Address) != null ? (AccountModel)Address : _accountService.GetAccountParent();

            return Task.FromResult(new WebCheckOutPaymentAccountRequest()
            {
                AccountCode = selectedAccount.Client.Trim(),
                AccountName = selectedAccount.Name.Trim(),
                AccountNIT = selectedAccount.NIT.Trim(),
                AccountParentCode = selectedAccount.Client.Trim()
            });
        }

        public override async Task<string> GetUrlPDF(string InvoiceID)
        {
            return await _paymentService.GetUrlInvoicePDF(InvoiceID);
        }

        /// <summary>
        /// Runs when an invoice's pay action is used. It records a tracking event tagged with the
        /// invoice's bill number for the same account SetAccountToPay would use.
        /// </summary>
        protected override void RegisterPay(InvoiceItemViewModel viewModel)
        {
            AccountModel selectedAccount = ((AccountModel)Address) != null ? (AccountModel)Address : _accountService.GetAccountParent();
            Dictionary<string, string> extraData = new Dictionary<string, string>
            {
                {"billNumber", viewModel.BillNumber }
            };
            DataPartyHelper.TrackingDataParty(MasterPageEnum.Cement, nameof(CementInvoicesQueryPage), "BOTON PAGOS", DataPartyAccountUtil.GetDataPartyAccountModel(selectedAccount, extraData));
        }


        protected override void RegisterPDFDownload(InvoiceItemViewModel viewModel)
        {
            AccountModel selectedAccount = ((AccountModel)Address) != null ? (AccountModel)Address : _accountService.GetAccountParent();
            Dictionary<string, string> extraData = new Dictionary<string, string>
            {
                {"billNumber", viewModel.BillNumber }
            };
            DataPartyHelper.TrackingDataParty(MasterPageEnum.Cement, nameof(CementInvoicesQueryPage), "FACTURAS PDF", DataPartyAccountUtil.GetDataPartyAccountModel(selectedAccount, extraData));
        }

        /// <summary>
        /// Async void and called from Initialize, so it runs without being awaited and must handle
        /// its own errors. The static QueryModalShowed flag limits the modal to one successful
        /// pass.
        /// </summary>
        private async void ShowInformativeModal()
        {
            if (CementNavigationStatics.QueryModalShowed)
                return;

            GeneralAlertsResponseModel alert = null;
            try
            {
                alert = await _alertsService.GetGeneralAlerts(AlertSectionEnum.Query);

                // This return, like an early exit anywhere in the try, skips setting
                // QueryModalShowed at the end. An inactive alert is therefore fetched again on the
                // next Initialize.
                if (!alert.AlertState)
                    return;

                switch (alert.ModalTypeID)
                {
                    case 2:
                        DialogsComponent.MirelorAlert(string.Empty, alert.ModalImageURL);
                        break;
                    case 3:
                    case 4:
                        DialogsComponent.MirelorAlert(alert.ModalText, alert.ModalImageURL);
                        break;
                    case 1:
                        DialogsComponent.MirelorAlert(alert.ModalText);
                        break;
                }

            }catch (Exception ex)
            {
                // The alert is serialized for diagnostics; it is still null if GetGeneralAlerts
                // itself threw.
                var properties = new Dictionary<string, string>
                {
                    {"AlertResponse", JsonConvert.SerializeObject(alert)}
                };
                // Errors are passed to ExceptionHelper wrapped in WSInvisibleError rather than
                // shown as a dialog.
                ExceptionHelper.Handle(new WSInvisibleError(ex.Message), this, properties);
            }

            // Reached after a shown or unmatched modal type and also after a caught exception, so
            // a failed fetch is not retried.
            CementNavigationStatics.QueryModalShowed = true;
        }
    }
}
