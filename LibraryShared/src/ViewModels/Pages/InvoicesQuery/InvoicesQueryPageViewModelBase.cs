using Base.Infraestructure.DTO.PaymentPlaceToPay;
using Common.Base.Exceptions;
using Domain.Base.Services;
using Domain.Services;
using LibraryShared.Classes.Dependencies;
using LibraryShared.Classes.Helpers;
using LibraryShared.Classes.Services;
using LibraryShared.ViewModels.Domain.Invoices;
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace LibraryShared.ViewModels.Pages.InvoicesQuery
{
    /// <summary>
    /// Base for the invoice query pages: filters (project, emission and expiry ranges, invoice
    /// number), paged results, online payment and PDF download. Subclasses supply the data calls.
    /// </summary>
    public abstract class InvoicesQueryPageViewModelBase : ViewModelBase
    {
        private readonly IWebCheckOutPaymentService _webCheckOut;
        private readonly DownloadFileHelper _downloadHelper;
        private PayOnLineService _payOnLineService;
        private int _page;

        protected DateTime? _emisionInitialDateFilter;
        protected DateTime? _emisionEndDateFilter;
        protected DateTime? _expInitialDateFilter;
        protected DateTime? _expEndDateFilter;

        public virtual string ProjectTitle { get; set; }

        private object _address;
        public object Address
        {
            get => _address;
            set
            {
                if (Equals(_address, value)) return;
                _address = value;
                OnPropertyChanged();
            }
        }

        private string _invoiceId;
        public string InvoiceId
        {
            get => _invoiceId;
            set
            {
                if (string.Equals(_invoiceId, value, StringComparison.Ordinal)) return;
                _invoiceId = value;
                OnPropertyChanged();
            }
        }

        private bool _filterExpanded = true;
        public bool FilterExpanded
        {
            get => _filterExpanded;
            set
            {
                if (_filterExpanded == value) return;
                _filterExpanded = value;
                OnPropertyChanged();
            }
        }

        private bool _canLoadMore;
        public bool CanLoadMore
        {
            get => _canLoadMore;
            set
            {
                if (_canLoadMore == value) return;
                _canLoadMore = value;
                OnPropertyChanged();
            }
        }

        private ObservableCollection<InvoiceItemViewModel> _invoiceList;
        public ObservableCollection<InvoiceItemViewModel> InvoiceList
        {
            get => _invoiceList;
            set
            {
                if (Equals(_invoiceList, value)) return;
                _invoiceList = value;
                OnPropertyChanged();
            }
        }

        public string EmisionInitialDateFilter => _emisionInitialDateFilter?.ToString("dd/MM/yyyy") ?? "Desde";
        public string EmisionEndDateFilter => _emisionEndDateFilter?.ToString("dd/MM/yyyy") ?? "Hasta";
        public string ExpInitialDateFilter => _expInitialDateFilter?.ToString("dd/MM/yyyy") ?? "Desde";
        public string ExpEndDateFilter => _expEndDateFilter?.ToString("dd/MM/yyyy") ?? "Hasta";

        public DelegateCommand<object> SelectAccountCommand { get; }
        public DelegateCommand<string> SelectDateCommand { get; }
        public DelegateCommand<object> ClearCommand { get; }
        public DelegateCommand<object> SearchCommand { get; }
        public DelegateCommand LoadMoreCommand { get; }

        public InvoicesQueryPageViewModelBase(INavigationService navigationService, IFileService fileService,
            IUtilService utilService, IWebCheckOutPaymentService webCheckOut) : base(navigationService)
        {
            _webCheckOut = webCheckOut;
            _downloadHelper = new DownloadFileHelper(fileService, utilService);
            SelectAccountCommand = new DelegateCommand<object>(async _ => await SelectAccount());
            SelectDateCommand = new DelegateCommand<string>(async returnKey => await OpenCalendar(returnKey));
            ClearCommand = new DelegateCommand<object>(_ => Clear());
            SearchCommand = new DelegateCommand<object>(async _ => await Search(1));
            LoadMoreCommand = new DelegateCommand(async () => await Search(_page + 1));
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // The calendar returns the key it was opened with, which names the filter to set.
            if (parameters.TryGetValue("ReturnKey", out string returnKey))
            {
                var date = parameters.GetValue<DateTime?>("SelectedDate");
                switch (returnKey)
                {
                    case "EmisionInitialDateSelected": _emisionInitialDateFilter = date; break;
                    case "EmisionFinalDateSelected": _emisionEndDateFilter = date; break;
                    case "ExpInitialDateSelected": _expInitialDateFilter = date; break;
                    case "ExpFinalDateSelected": _expEndDateFilter = date; break;
                }
                RaiseDateFilters();
            }
        }

        private void RaiseDateFilters()
        {
            OnPropertyChanged(nameof(EmisionInitialDateFilter));
            OnPropertyChanged(nameof(EmisionEndDateFilter));
            OnPropertyChanged(nameof(ExpInitialDateFilter));
            OnPropertyChanged(nameof(ExpEndDateFilter));
        }

        private async Task SelectAccount()
        {
            if (IsBusy) return;
            IsBusy = true;
            try
            {
                using (LoadingComponent.Show())
                {
                    var parameters = new NavigationParameters
                    {
                        { "ProjectTitle", ProjectTitle },
                        { "AccountList", await GetProyets() }
                    };
                    await NavigationService.NavigateAsync("SelectAccountPopupPage", parameters, useModalNavigation: true, animated: true);
                }
            }
            catch (Exception ex)
            {
                await ExceptionHelper.Handle(ex, this);
            }
            IsBusy = false;
        }

        private async Task OpenCalendar(string returnKey)
        {
            if (IsBusy) return;
            IsBusy = true;
            try
            {
                var parameters = new NavigationParameters
                {
                    { "DisableDates", false },
                    { "ReturnKey", returnKey }
                };
                await NavigationService.NavigateAsync("SelectDatePopupPage", parameters);
            }
            catch (Exception ex)
            {
                await DialogsComponent.Alert(ex.Message, "Aceptar");
            }
            finally
            {
                IsBusy = false;
            }
        }

        private void Clear()
        {
            Address = null;
            InvoiceId = null;
            _emisionInitialDateFilter = null;
            _emisionEndDateFilter = null;
            _expInitialDateFilter = null;
            _expEndDateFilter = null;
            RaiseDateFilters();
            InvoiceList = null;
            CanLoadMore = false;
        }

        /// <summary>
        /// Page 1 replaces the list; later pages are appended while they bring invoices.
        /// </summary>
        private async Task Search(int page)
        {
            try
            {
                ObservableCollection<InvoiceItemViewModel> invoices;
                using (LoadingComponent.Show())
                {
                    invoices = await GetComplaintList(page);
                }

                foreach (var invoice in invoices)
                {
                    invoice.PayAction = async item => await Pay(item);
                    invoice.DownloadPDF = async item => await DownloadPDF(item);
                }

                _page = page;
                CanLoadMore = invoices.Count > 0;
                FilterExpanded = false;
                if (page == 1)
                {
                    InvoiceList = invoices;
                    if (invoices.Count == 0)
                        throw new WsControlledErrorException("No se encontraron datos relacionados");
                }
                else
                {
                    foreach (var invoice in invoices)
                        InvoiceList.Add(invoice);
                }
            }
            catch (WsControlledErrorException ex) when (ex.Message == "NoPageExist")
            {
                // The service refuses a page past the last one: there is nothing more to load.
                CanLoadMore = false;
            }
            catch (Exception ex)
            {
                await ExceptionHelper.Handle(ex, this);
            }
        }

        private async Task Pay(InvoiceItemViewModel invoice)
        {
            try
            {
                RegisterPay(invoice);
                // One service per page: its constructor attaches the message handler for good.
                _payOnLineService = _payOnLineService ?? new PayOnLineService(_webCheckOut, NavigationService, ShowPayMessage);
                _payOnLineService.OrderNumber = invoice.BillNumber;
                _payOnLineService.OrderValue = invoice.BillValue.ToString();
                _payOnLineService.SelectedAccount = await SetAccountToPay();
                using (LoadingComponent.Show())
                {
                    await _payOnLineService.CreatePayment(true);
                }
            }
            catch (Exception ex)
            {
                await ExceptionHelper.Handle(ex, this);
            }
        }

        private async Task<bool> ShowPayMessage(string message, bool waitingResponse = false)
        {
            LoadingComponent.Dispose();
            if (waitingResponse)
                return await DialogsComponent.Confirm(message, "Si", "No");

            await DialogsComponent.Alert(message, "Aceptar", null);
            return true;
        }

        private async Task DownloadPDF(InvoiceItemViewModel invoice)
        {
            try
            {
                RegisterPDFDownload(invoice);
                using (LoadingComponent.Show())
                {
                    var url = await GetUrlPDF(invoice.BillNumber);
                    await _downloadHelper.DownloadFile(url, _downloadHelper.OpenFilePDF);
                }
            }
            catch (Exception ex)
            {
                await ExceptionHelper.Handle(ex, this);
            }
        }

        public abstract Task<ObservableCollection<InvoiceItemViewModel>> GetComplaintList(int page);
        public abstract Task<List<object>> GetProyets();
        public abstract Task<string> GetUrlPDF(string InvoiceID);
        protected abstract Task<WebCheckOutPaymentAccountRequest> SetAccountToPay();
        protected abstract void RegisterPay(InvoiceItemViewModel viewModel);
        protected abstract void RegisterPDFDownload(InvoiceItemViewModel viewModel);
    }
}
