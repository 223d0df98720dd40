/*
 * Runs a page that lists a user's orders for one calendar month and one account. The constructor
 * defaults the range to the current month and builds six month choices. Initialize syncs accounts
 * and picks the titles. The account and month popups send their choice back through OnNavigatedTo,
 * which calls SetMonth or SetAccount. GetOrdersCommandDelegate then builds a request from the
 * selected account, the stored NIT and the startDate/endDate fields, which only the constructor
 * and SetMonth write.
 */
using AutoMapper;
using Common.Base.Dependencies.Mapper;
using Common.Base.Dependencies.Preferences;
using Common.Shared.Classes.Helpers;
using Common.Shared.Classes.Resources;
using Constants.Base;
using Domain.Cemento.Models;
using Domain.Cemento.Services;
using Domain.Request;
using Domain.Response;
using VeldaNix.Cement.ViewModels.DomainVM;
using LibraryShared.Classes.Helpers;
using LibraryShared.ViewModels;
using LibraryShared.Views.Partials;
using Newtonsoft.Json;
using Prism.Commands;
using Prism.Navigation;
using Prism.Navigation.TabbedPages;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace VeldaNix.Cement.ViewModels.Pages
{
    public class MonthPageViewModel : ViewModelBase
    {
        private readonly IAccountService _accountService;

        private readonly IMapper _mapper;

        private readonly IOrderService _orderService;

        private readonly IUserPreferencesDependency _userPreferences;

        private NavigationMode _navigationMode;

        private AccountModel _selectedAccount;

        private string _projectSelected;

        private bool _orderFound = false;

        private List<BasicInfoConsultViewModel> _filteredOrders;

        private string _monthSelected;

        private string _projectTitle;

        private string _selectedTitle;

        private bool _showList = false;

        private string _initialDate;

        private string _endDate;

        /// <summary>
        /// Each property setter below returns early on an equal value, so PropertyChanged is raised
        /// only on a real change.
        /// </summary>
        public NavigationMode NavigationMode
        {
            get => this._navigationMode;
            set
            {
                if (this._navigationMode == value)
                {
                    return;
                }

                this._navigationMode = value;
                this.OnPropertyChanged(nameof(this.NavigationMode));
            }
        }

        /// <summary>
        /// Each read builds a new DelegateCommand, and its async lambda is not awaited by the
        /// command, so Execute returns before the work finishes.
        /// </summary>
        public ICommand SelectAccountCommand
        {
            get
            {
                return new DelegateCommand(async () => await this.SelectAccount());
            }
        }

        public ICommand SelectMonthCommand
        {
            get
            {
                return new DelegateCommand(async () => await this.SelectMonth());
            }
        }

        public ICommand GetOrdersCommand
        {
            get
            {
                return new DelegateCommand(async () => await this.GetOrdersCommandDelegate());
            }
        }

        public bool OrdersFound
        {
            get => this._orderFound;
            set
            {
                if (this._orderFound == value)
                {
                    return;
                }

                this._orderFound = value;
                this.OnPropertyChanged(nameof(this.OrdersFound));
            }
        }

        public AccountModel SelectedAccount
        {
            get => this._selectedAccount;
            set
            {
                // Uses object.Equals, so what counts as unchanged depends on how AccountModel
                // defines equality.
                if (Equals(this._selectedAccount, value))
                {
                    return;
                }

                this._selectedAccount = value;
                this.OnPropertyChanged(nameof(this.SelectedAccount));
            }
        }

        public string ProjectSelected
        {
            get => this._projectSelected;
            set
            {
                if (string.Equals(this._projectSelected, value, StringComparison.Ordinal))
                {
                    return;
                }

                this._projectSelected = value;
                this.OnPropertyChanged(nameof(this.ProjectSelected));
            }
        }

        public List<BasicInfoConsultViewModel> FilteredOrders
        {
            get => this._filteredOrders;
            set
            {
                // List<T> compares by reference, so assigning the same list instance again raises
                // no notification even if its contents changed.
                if (Equals(this.FilteredOrders, value))
                {
                    return;
                }

                this._filteredOrders = value;
                this.OnPropertyChanged(nameof(this.FilteredOrders));
            }
        }

        public string MonthSelected
        {
            get => this._monthSelected;
            set
            {
                if (string.Equals(this._monthSelected, value, StringComparison.Ordinal))
                {
                    return;
                }

                this._monthSelected = value;
                this.OnPropertyChanged(nameof(this.MonthSelected));
            }
        }

        public string ProjectTitle
        {
            get => this._projectTitle;
            set
            {
                if (string.Equals(this._projectTitle, value, StringComparison.Ordinal))
                {
                    return;
                }

                this._projectTitle = value;
                this.OnPropertyChanged(nameof(this.ProjectTitle));
            }
        }

        public string SelectedTitle
        {
            get => this._selectedTitle;
            set
            {
                if (string.Equals(this._selectedTitle, value, StringComparison.Ordinal))
                {
                    return;
                }

                this._selectedTitle = value;
                this.OnPropertyChanged(nameof(this.SelectedTitle));
            }
        }

        public bool ShowList
        {
            get => this._showList;
            set
            {
                if (this._showList == value)
                {
                    return;
                }

                this._showList = value;
                this.OnPropertyChanged(nameof(this.ShowList));
            }
        }

        public string InitialDate
        {
            get => this._initialDate;
            set
            {
                if (string.Equals(this._initialDate, value, StringComparison.Ordinal))
                {
                    return;
                }

                this._initialDate = value;
                this.OnPropertyChanged(nameof(this.InitialDate));
            }
        }

        public string EndDate
        {
            get => this._endDate;
            set
            {
                if (string.Equals(this._endDate, value, StringComparison.Ordinal))
                {
                    return;
                }

                this._endDate = value;
                this.OnPropertyChanged(nameof(this.EndDate));
            }
        }

        /// <summary>
        /// Filled once by GetListOfMonths in the constructor and passed to the month popup
        /// unchanged afterwards.
        /// </summary>
        private readonly List<DateTime> months = new List<DateTime>();

        private bool _isMassive;

        /// <summary>
        /// Plain public fields with no change notification; InitialDate and EndDate hold their
        /// displayed text and must be refreshed whenever these change, as the constructor and
        /// SetMonth do.
        /// </summary>
        public DateTime startDate;

        public DateTime endDate;

        /// <summary>
        /// Spanish (Colombia) culture, so month names in MonthSelected, InitialDate and EndDate
        /// come out in Spanish.
        /// </summary>
        private readonly CultureInfo _culture = new CultureInfo("es-CO");

        public MonthPageViewModel(INavigationService navigationService, IMapperDependency mapperDependency, IAccountService accountService, IOrderService orderService, IUserPreferencesDependency userPreferences) : base(navigationService)
        {
            this._mapper = mapperDependency.GetMapper();
            this._orderService = orderService;
            this._accountService = accountService;
            this._userPreferences = userPreferences;
            // Placeholder text shown until SetMonth replaces it with a month name.
            this.MonthSelected = "Seleccionar";

            // The range covers the whole current month: startDate is day 1 and endDate is the last
            // day, so in a 30-day month endDate falls on the 30th.
            this.startDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            this.endDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month));
            // Must run after endDate is assigned, because the month list is counted back from it.
            this.GetListOfMonths();

            // In the format, the escaped d and the plain e print as literal text, giving month
            // name, two-digit day, the word de and a four-digit year.
            this.InitialDate = this.startDate.ToString("MMMM dd \\de yyyy", this._culture);
            this.EndDate = this.endDate.ToString("MMMM dd \\de yyyy", this._culture);
        }

        /// <summary>
        /// async void, so navigation does not wait for this; the titles are assigned only after
        /// SyncAccounts completes, and massive mode swaps them for point-of-sale wording.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            await this._accountService.SyncAccounts();

            this.ProjectTitle = "Selecciona un proyecto";
            this.SelectedTitle = "Proyecto";

            this._isMassive = this._accountService.IsMassive();
            if (this._isMassive)
            {
                this.ProjectTitle = "Selecciona un\nPunto de venta";
                this.SelectedTitle = "Punto de venta";
            }
        }

        /// <summary>
        /// Month is applied before account, and a reload runs last, so a reload fetches with the
        /// newly received month and account.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            if (parameters.TryGetValue("SelectedMonth", out DateTime selectedMonth))
            {
                this.SetMonth(selectedMonth);
            }

            if (parameters.TryGetValue("SelectedAccount", out AccountModel acount))
            {
                this.SetAccount(acount);
                var aditionalInformation = new Dictionary<string, string>
                {
                    {
                        "Proyect", JsonConvert.SerializeObject(acount?.Name?.Trim())
                    }
                };
                AppCenterAnalyticsHelper.RegisterEvent(TypeEvent.Event, AppCenterLogMessage.ConsultProjectSelectionEvent, aditionalInformation);
            }

            // Only a true flag triggers a fetch, since ReloadData ignores false.
            if (parameters.TryGetValue("ReloadOrderList", out bool hasToReload))
            {
                await this.ReloadData(hasToReload);
            }
        }

        /// <summary>
        /// The loading indicator stays up while accounts are read and the popup navigation is
        /// awaited, and is removed when the using block disposes it.
        /// </summary>
        private async Task SelectAccount()
        {
            using (this.LoadingComponent.Show())
            {
                var accounts = this._accountService.GetAllAccounts(false, true);

                var parameters = new NavigationParameters
                {
                    { "ProjectTitle", this.ProjectTitle },
                    { "AccountList", accounts }
                };

                // The third argument requests modal navigation, so the popup opens over this page,
                // and the chosen account comes back through OnNavigatedTo.
                await this.NavigationService.NavigateAsync("SelectAccountPopupPage", parameters, true);
            }
        }

        private async Task SelectMonth()
        {
            var parameters = new NavigationParameters
            {
                { "MonthList",  this.months}
            };

            await this.NavigationService.NavigateAsync("SelectMonthPopupPage", parameters, true);
        }

        private void GetListOfMonths()
        {
            // Runs for i from 0 to 5, giving six entries: the current month first, then each
            // earlier month back to five months ago. AddMonths keeps day clamping valid from a
            // month-end date, and each entry is then normalized to day 1.
            for (var i = 0; !(i > 5); i++)
            {
                var date = this.endDate.AddMonths(i * -1);
                this.months.Add(new DateTime(date.Year, date.Month, 1));
            }
        }

        /// <summary>
        /// Task.Yield makes the rest run as a continuation, so the caller resumes before the
        /// loading indicator appears.
        /// </summary>
        private async Task GetOrdersCommandDelegate()
        {
            var getOrderHeadersRequest = new GetInfoOrderRequestModel();
            try
            {
                await Task.Yield();
                using (this.LoadingComponent.Show())
                {
                    // Without a selected account the method returns from inside the try, skipping
                    // both the empty-result dialog and the final ShowList assignment.
                    if (this.SelectedAccount is not null)
                    {
                        getOrderHeadersRequest.Address = this.SelectedAccount.Client.Trim();
                        getOrderHeadersRequest.Nit = this._userPreferences.GetStoredStringValue(GlobalConfig.CURRENT_NIT);
                        getOrderHeadersRequest.OrderNumber = string.Empty;
                        // Dates are sent as year-month-day strings taken from the current
                        // startDate/endDate, so the request always covers the month last set.
                        getOrderHeadersRequest.StartDate = this.startDate.ToString("yyyy-MM-dd");
                        getOrderHeadersRequest.FinishDate = this.endDate.ToString("yyyy-MM-dd");
                        var orders = await this._orderService.GetInfoOrders(getOrderHeadersRequest);

                        this.FilteredOrders = this._mapper.Map<List<BasicInfoConsultViewModel>>(orders);

                        // Each mapped row gets GoToDetailOrder as its callback, so tapping a row
                        // opens that order's detail page with the current account.
                        foreach (var order in this.FilteredOrders)
                        {
                            order.GoDetailOrder = this.GoToDetailOrder;
                        }
                    }
                    else return;
                }

                // Runs after the loading indicator has been disposed, so the confirmation dialog
                // is not shown beneath it.
                if (!this.FilteredOrders.Any())
                {
                    this.OrdersFound = false;
                    // If the user accepts, the tabbed container switches to the order-creation tab
                    // instead of leaving the empty list.
                    if (await this.DialogsComponent.Confirm("No tienes información de pedidos para el mes seleccionado.", "HAZ TU PEDIDO", "CERRAR"))
                    {
                        await this.NavigationService.SelectTabAsync("CementStepOnePage");
                    }
                }
                else
                {
                    this.OrdersFound = true;
                }
            }
            catch (Exception ex)
            {
                // A failure is passed to the shared handler and then falls through, so the list is
                // still shown after a handled error.
                await ExceptionHelper.Handle(ex, this);
            }

            this.ShowList = true;
        }

        /// <summary>
        /// async void because it is stored as a row callback; it passes the order number and the
        /// account active at tap time.
        /// </summary>
        private async void GoToDetailOrder(BasicInfoConsultViewModel model)
        {
            var parameters = new NavigationParameters
            {
                { "OrderSelected", model.OrderNumber },
                { "SelectedAccount", this.SelectedAccount },
            };
            await this.NavigationService.NavigateAsync("OrderDetailPage", parameters);
        }

        /// <summary>
        /// Sets both the account object and its trimmed name for display.
        /// </summary>
        public void SetAccount(AccountModel acount)
        {
            this.SelectedAccount = acount;
            this.ProjectSelected = this.SelectedAccount.Name.Trim();
        }

        /// <summary>
        /// The default false makes a call with no argument do nothing.
        /// </summary>
        public async Task ReloadData(bool hasToReload = false)
        {
            if (hasToReload)
            {
                await this.GetOrdersCommandDelegate();
            }
        }

        /// <summary>
        /// startDate is taken as given, so callers are expected to pass day 1, as every entry in
        /// the months list is. endDate becomes the last day of that month, for example the 31st for
        /// a 31-day month. MonthSelected shows only the month name, without the year.
        /// </summary>
        public void SetMonth(DateTime selectedMonth)
        {
            this.startDate = selectedMonth;
            this.MonthSelected = this.startDate.ToString("MMMM", this._culture);
            var daysOfmonth = DateTime.DaysInMonth(this.startDate.Year, this.startDate.Month);
            this.endDate = new DateTime(this.startDate.Year, this.startDate.Month, daysOfmonth);

            this.InitialDate = this.startDate.ToString("MMMM dd \\de yyyy", this._culture);
            this.EndDate = this.endDate.ToString("MMMM dd \\de yyyy", this._culture);
        }
    }
}
