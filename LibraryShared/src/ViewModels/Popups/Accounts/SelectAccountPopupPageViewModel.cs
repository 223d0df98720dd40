/*
 * Backs a modal popup that lists accounts passed in by the caller, filters them as the user types,
 * and returns the picked one to the previous page. Initialize reads the heading, search visibility
 * and an optional custom return key. OnNavigatedTo maps the raw AccountList objects into rows with
 * AutoMapper and subscribes each row's Select event. AllAccounts stays the unfiltered source while
 * Accounts is the visible subset that every change to Account rebuilds.
 */
using AutoMapper;
using Common.Base.Dependencies.Mapper;
using Common.Base.Dependencies.Preferences;
using Constants.Base;
using Domain.Base.Services.PortalLogin;
using LibraryShared.Classes.Helpers;
using LibraryShared.ViewModels.Domain;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace LibraryShared.ViewModels.Popups.Accounts
{
    public class SelectAccountPopupPageViewModel : ViewModelBase
    {
        #region Private fields 
        private readonly IMapper _mapper;

        /// <summary>
        /// When null, the pick is returned under "SelectedAccount".
        /// </summary>
        private string _returnParameterId;
        #endregion

        #region Public Properties

        public ICollection<AccountViewModel<object>> AllAccounts { get; set; }

        private string _account;
        public string Account
        {
            get => _account;
            set
            {
                if (string.Equals(_account, value, StringComparison.Ordinal))
                    return;

                _account = value;
                // The filter runs before the change is raised, so Accounts and ShowNoItemsFound
                // are already updated when the view sees the new text.
                OnAccountChanged();
                OnPropertyChanged();
            }
        }

        private ObservableCollection<AccountViewModel<object>> _Accounts;
        public ObservableCollection<AccountViewModel<object>> Accounts
        {
            get => _Accounts;
            set
            {
                if (Equals(Accounts, value))
                    return;

                _Accounts = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The search box shows by default; only a ShowSearch parameter can hide it.
        /// </summary>
        private bool _searchVisible = true;
        public bool SearchVisible
        {
            get => _searchVisible;
            set
            {
                if (_searchVisible.Equals(value))
                    return;

                _searchVisible = value;
                OnPropertyChanged();
            }
        }

        private string _selectorTitle;
        public string SelectorTitle
        {
            get => _selectorTitle;
            set
            {
                if (string.Equals(_selectorTitle, value, StringComparison.Ordinal))
                    return;

                _selectorTitle = value;
                OnPropertyChanged();
            }
        }

        private bool _showNoItemsFound;
        public bool ShowNoItemsFound
        {
            get => _showNoItemsFound;
            set
            {
                if (_showNoItemsFound.Equals(value))
                    return;

                _showNoItemsFound = value;
                OnPropertyChanged();
            }
        }


        #endregion

        #region Constructor
        public SelectAccountPopupPageViewModel(INavigationService navigationService, IMapperDependency mapperDependency)
            : base(navigationService)
        {
            _mapper = mapperDependency.GetMapper();
        }

        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            // TryGetValue leaves the field null when the caller sent no custom key.
            parameters.TryGetValue("CustomReturnParameter", out _returnParameterId);

            if (parameters.ContainsKey("ProjectTitle"))
            {
                SelectorTitle = parameters.GetValue<string>("ProjectTitle");
            }
            else
            {
                SelectorTitle = "SELECCIONA EL PROYECTO";
            }

            if (parameters.ContainsKey("ShowSearch"))
            {
                SearchVisible = parameters.GetValue<bool>("ShowSearch");
            }
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            var accounts = parameters.GetValue<IEnumerable<object>>("AccountList");

            // AllAccounts must be built before LoadData, which copies it into Accounts.
            AllAccounts = SetupViewModels(accounts);

            LoadData();

            base.OnNavigatedTo(parameters);
        }

        #endregion

        #region Methods
        public void OnAccountChanged()
        {
            // AllAccounts is null only before OnNavigatedTo has run, so any typing before then
            // just shows the no-items state.
            if (AllAccounts == null)
                ShowNoItemsFound = true;
            else if (string.IsNullOrEmpty(Account))
            {
                Accounts = new ObservableCollection<AccountViewModel<object>>(AllAccounts);
                ShowNoItemsFound = !Accounts.Any();
            }
            else
            {
                // Case-insensitive substring match with only the search text trimmed: typing " ab
                // " becomes "AB", which matches an account "Xab1" because "XAB1" contains "AB".
                var source = AllAccounts.Where(x => x.Account.ToString().ToUpper().Contains(this.Account.ToUpper().Trim()));
                Accounts = new ObservableCollection<AccountViewModel<object>>(source);
                ShowNoItemsFound = !Accounts.Any();
            }
        }

        private void LoadData()
        {
            Accounts = new ObservableCollection<AccountViewModel<object>>(AllAccounts);
            ShowNoItemsFound = !Accounts.Any();
        }

        private List<AccountViewModel<object>> SetupViewModels(IEnumerable<object> filteredAccounts)
        {
            // AutoMapper turns the raw objects into a list of rows.
            var viewModelAccounts = _mapper.Map<List<AccountViewModel<object>>>(filteredAccounts);

            viewModelAccounts.ForEach(account =>
            {
                // Every row raises Account_Select, so a pick from the filtered view still reaches
                // the same handler.
                account.Select += Account_Select;
            });

            return viewModelAccounts;
        }

        /// <summary>
        /// IsBusy blocks a second pick while going back, and the event's sender is returned as the
        /// value under the custom key or "SelectedAccount".
        /// </summary>
        private async Task Account_Select(object sender)
        {
            if (IsBusy)
                return;

            try
            {
                IsBusy = true;
                var parameters = new NavigationParameters
                {
                    {
                        _returnParameterId ?? "SelectedAccount", sender
                    }
                };
                await NavigationService.GoBackAsync(parameters);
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

        #endregion
    }
}
