/*
 * Lets the user search for a client account, choose one, and return it to the previous page. Each
 * time the page is navigated to, it syncs accounts through IAccountService, keeps the full list in
 * AllAccounts and shows it as row view models. Typing into Account refilters that in-memory list
 * by name. Selecting a row copies it into a new AccountModel and navigates back with it. Filtering
 * depends on AllAccounts, so it does nothing until the first load has finished.
 */
using AutoMapper;
using Common.Base.Dependencies.Mapper;
using Domain.Cemento.Models;
using Domain.Cemento.Services;
using LibraryShared.Cement.ViewModels.Domain;
using LibraryShared.ViewModels;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace LibraryShared.Cement.ViewModels.Popups
{
    public class SelectProjectPopupPageViewModel : ViewModelBase
    {
        private readonly IAccountService _accountService;
        private IMapper mapper;
        private string _account;
        private ICollection<AccountCementViewModel> accounts;

        /// <summary>
        /// Mapper exposed as a protected property; it is set once in the constructor from
        /// IMapperDependency.
        /// </summary>
        protected IMapper _mapper
        {
            get => mapper;
            set
            {
                if (Equals(mapper, value)) return;
                mapper = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Full, unfiltered result of the last load, and the source every filter pass works from.
        /// </summary>
        public ICollection<AccountModel> AllAccounts { get; set; }
        public string Account
        {
            get => _account;
            set
            {
                if (string.Equals(_account, value, StringComparison.Ordinal)) return;
                _account = value;
                // Filtering runs before the change notification, so Accounts is already updated
                // when bindings see the new search text.
                OnAccountChanged();
                RaisePropertyChanged();
            }
        } 
        public ICollection<AccountCementViewModel> Accounts
        {
            get => accounts;
            set
            {
                if (Equals(Accounts, value)) return;
                accounts = value;
                RaisePropertyChanged();
            }
        }

        public SelectProjectPopupPageViewModel(
            INavigationService navigationService,
            IAccountService accountService,
            IMapperDependency mapperDependency) : base(navigationService)
        {
            _accountService = accountService;
            _mapper = mapperDependency.GetMapper();
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            // Data is loaded before the base handler runs. Because the method is async void, the
            // caller does not wait for the load.
            await LoadData();
            base.OnNavigatedTo(parameters);
        }

        private async Task LoadData()
        {
            try
            {
                // The loading indicator is disposed when the block exits, including when the sync
                // or the mapping throws.
                using (LoadingComponent.Show())
                {
                    // Sync runs first so that GetAccounts reads the refreshed data.
                    await _accountService.SyncAccounts();

                    var accounts = _accountService.GetAccounts();
                    AllAccounts = accounts.ToList();

                    var viewModels = SetupViewModels(AllAccounts);

                    Accounts = new ObservableCollection<AccountCementViewModel>(viewModels);
                }

            }
            catch (Exception ex)
            {
                // Any failure is shown as an alert with the exception message instead of
                // propagating. Accounts then keeps its previous value.
                await DialogsComponent.Alert(ex.Message, "Aceptar");
            }
        }

        private List<AccountCementViewModel> SetupViewModels(IEnumerable<AccountModel> filteredAccounts)
        {
            var viewModels = _mapper.Map<List<AccountCementViewModel>>(filteredAccounts);
            // Every call creates fresh view models with their own subscription, so rows from
            // earlier filter passes are replaced rather than reused.
            viewModels.ForEach(account => account.Select += Account_Select);
            return viewModels;
        }

        private async Task Account_Select(AccountCementViewModel sender)
        {
            var account1 = _mapper.Map<AccountModel>(sender);

            // Builds the result field by field from the row, so any field not listed here is left
            // at its default in the returned AccountModel.
            AccountModel account = new AccountModel()
            {
                Client = sender.Client,
                SearchType = sender.SearchType,
                Name = sender.Name,
                AddresOne = sender.AddresOne,
                Municipality = sender.Municipality,
                NIT = sender.NIT,
                NITSF = sender.NITSF,
                NITSD = sender.NITSD,
                InvoiceAddresType = sender.InvoiceAddresType,
                ParentCode = sender.ParentCode,
                DeliveryType = sender.DeliveryType,
                AdviserCode = sender.AdviserCode,
                Adviser = sender.Adviser,
                RegionalCode = sender.RegionalCode,
                Regional = sender.Regional,
                SegmentCode = sender.SegmentCode,
                Segment = sender.Segment,
                PayCondCode = sender.PayCondCode,
                PayCondition = sender.PayCondition,
                Direntens = sender.Direntens,
                Direntgnl = sender.Direntgnl,
                DescType = sender.DescType,
                CommercialAdviser = sender.CommercialAdviser,
                PhoneComercialAdviser = sender.PhoneComercialAdviser,
                Emascom = sender.Emascom,
                TechAdviser = sender.TechAdviser,
                PhoneTechAdviser = sender.PhoneTechAdviser,
                Emastec = sender.Emastec,
                ClientType = sender.ClientType,
                ClientTypeDescription = sender.ClientTypeDescription,
                OCREQ = sender.OCREQ,
                SubSegment = sender.SubSegment,
                IsFavorite = sender.IsFavorite,
                NumberOfOrders = sender.NumberOfOrders
            };

            var parameters = new NavigationParameters
            {
                { "SelectedAccount", account },
            };

            await NavigationService.GoBackAsync(parameters);
        }

        public void OnAccountChanged()
        {
            // Null until LoadData has assigned it, so typing before the first load changes
            // nothing.
            if (AllAccounts == null) return;
            var viewModels = SetupViewModels(AllAccounts);

            if (string.IsNullOrEmpty(Account))
            {
                Accounts = new ObservableCollection<AccountCementViewModel>(viewModels);
            }
            else
            {
                // Case-insensitive substring match on Name, with the search text trimmed. Example:
                // typing " cen " becomes CEN and matches an account named "Obra Central".
                var filteredAccounts = AllAccounts.Where(x => x.Name.ToUpper().Contains(Account.ToUpper().Trim()));
                viewModels = SetupViewModels(filteredAccounts);
                Accounts = new ObservableCollection<AccountCementViewModel>(viewModels);
            }
        }
    }
}
