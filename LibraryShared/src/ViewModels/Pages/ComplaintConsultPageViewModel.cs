/*
 * Drives a complaint search screen whose concrete subclasses supply the project title, the
 * selected address, the complaint id and the data calls. The user picks a project through a modal
 * account popup fed by GetProyets. Start and end dates come from a calendar popup. A search needs
 * an address and fills ComplaintList from GetComplaintList. Popup results come back through
 * OnNavigatedTo, which routes a calendar date to the right filter and can re-run the search on
 * request. IsBusy guards the popup commands, so taps during an in-flight navigation are ignored.
 */
using Common.Base.Exceptions;
using LibraryShared.Classes.Helpers;
using LibraryShared.ViewModels.Domain.Complaint;
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace LibraryShared.ViewModels.Pages
{
    public abstract class ComplaintConsultPageViewModel : ViewModelBase
    {
        #region Public Properties
        public abstract string ProjectTitle { get;}
        public abstract object Address { get; set; }
        public abstract string ComplaintId { get; set; }

        private ObservableCollection<ComplaintHistoryItemViewModel> _complaintList;
        public ObservableCollection<ComplaintHistoryItemViewModel> ComplaintList
        {
            get => _complaintList;
            set
            {
                if (Equals(ComplaintList, value))
                    return;

                _complaintList = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Starts true so the filter panel is open on entry; every search that gets past validation
        /// collapses it.
        /// </summary>
        private bool _filterExpanded = true;
        public bool FilterExpanded
        {
            get => _filterExpanded;
            set
            {
                if (_filterExpanded.Equals(value))
                    return;

                _filterExpanded = value;
                OnPropertyChanged();
            }
        }

        private DateTime? _initialDateFilter;
        public DateTime? InitialDateFilter
        {
            get => _initialDateFilter;
            set
            {
                if (Nullable.Equals(InitialDateFilter, value))
                    return;

                _initialDateFilter = value;
                OnPropertyChanged();
            }
        }

        private DateTime? _endDateFilter;
        public DateTime? EndDateFilter
        {
            get => _endDateFilter;
            set
            {
                if (Nullable.Equals(EndDateFilter, value))
                    return;

                _endDateFilter = value;
                OnPropertyChanged();
            }
        }

        public DelegateCommand ClearCommand { get; }
        public DelegateCommand SearchCommand { get; }
        public DelegateCommand SelectAccountCommand { get; }
        public DelegateCommand SelectInitialDateCommand { get; }
        public DelegateCommand SelectEndDateCommand { get; }
        public DelegateCommand AddNewComplaintCommand { get; }
        #endregion

        #region Constructor
        public ComplaintConsultPageViewModel(INavigationService navigationService) : base(navigationService)
        {
            ClearCommand = new DelegateCommand(ClearCommandExecute);
            SearchCommand = new DelegateCommand(SearchCommandExecute);
            SelectAccountCommand = new DelegateCommand(SelectAccountCommandExecute);
            SelectInitialDateCommand = new DelegateCommand(SelectInitialDateCommandExecute);
            SelectEndDateCommand = new DelegateCommand(SelectEndDateCommandExecute);
            AddNewComplaintCommand = new DelegateCommand(AddNewComplaintCommandExecute);
        }

        private void AddNewComplaintCommandExecute()
        {
            GoToNewComplaint();
        }
        #endregion

        #region Methods
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // The search reruns whenever the ReloadClaims key is present, whatever its value, but
            // only once an address is chosen, so a reload never raises the required-field alert.
            if (parameters.TryGetValue("ReloadClaims", out bool? reloadClaims))
            {
                if (Address != null)
                {
                    SearchCommandExecute();
                }
            }

            // A ReturnKey of "InitialDateSelected" sets the start filter; any other key, including
            // the "FinalDateSelected" sent by SelectEndDateCommandExecute, sets the end filter.
            if (parameters.TryGetValue("ReturnKey", out string returnKey))
            {
                // A missing SelectedDate yields null, which clears the chosen filter.
                var calendarDate = parameters.GetValue<DateTime?>("SelectedDate");

                if (returnKey == "InitialDateSelected")
                {
                    InitialDateFilter = calendarDate;
                }
                else
                {
                    EndDateFilter = calendarDate;
                }
            }
        }

        private void SelectInitialDateCommandExecute()
        {
            OpenCalendar("InitialDateSelected");
        }

        private void SelectEndDateCommandExecute()
        {
            OpenCalendar("FinalDateSelected");
        }

        private async void SelectAccountCommandExecute()
        {
            if (IsBusy) return;

            IsBusy = true;

            try
            {
                // The loading indicator covers both the account fetch and the modal navigation;
                // leaving the using block hides it.
                using (LoadingComponent.Show())
                {
                    var accounts = await GetProyets();

                    // ProjectTitle becomes the popup heading, and AccountList is the raw list that
                    // SelectAccountPopupPageViewModel maps into rows.
                    var parameters = new NavigationParameters
                      {
                         { "ProjectTitle", ProjectTitle },
                         { "AccountList", accounts }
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

        private void ClearCommandExecute()
        {
            // Clearing goes through the abstract Address and ComplaintId setters, so each subclass
            // decides what a reset means; ComplaintList keeps its rows.
            Address = null;
            InitialDateFilter = null;
            EndDateFilter = null;
            ComplaintId = null;
        }

        private async void SearchCommandExecute()
        {
            try
            {
                using (LoadingComponent.Show())
                {
                    // Returning here still disposes the loading indicator, because the return sits
                    // inside the using block.
                    if (!ValidateFilterValues())
                        return;

                    ComplaintList = await GetComplaintList();
                    // This is set before the count check, so the panel collapses even when no rows
                    // come back.
                    FilterExpanded = false;

                    // An empty result becomes a controlled exception, so the catch below shows the
                    // "no data" message through ExceptionHelper.
                    if(ComplaintList.Count() == 0)
                        throw new WsControlledErrorException("No se encontraron datos relacionados");
                }
            }
            catch (Exception ex)
            {
                // Any failure, an empty result included, leaves an empty collection rather than
                // stale rows or null.
                ComplaintList = new ObservableCollection<ComplaintHistoryItemViewModel>();
                await ExceptionHelper.Handle(ex, this);
            }
        }

        private bool ValidateFilterValues()
        {
            if (Address == null)
            {
                // The alert is discarded, not awaited, so false is returned at once and the search
                // stops while the dialog is still open.
                _ = DialogsComponent.Alert("La obra es un campo obligatorio.", "Aceptar");
                return false;
            }

            return true;
        }

        /// <summary>
        /// IsBusy allows one calendar at a time, and the finally clears it even when navigation
        /// fails; errors here show as a plain alert instead of going through ExceptionHelper.
        /// </summary>
        private async void OpenCalendar(string returnKey)
        {
            if (IsBusy)
                return;

            try
            {
                IsBusy = true;
                // OnNavigatedTo reads ReturnKey to pick the filter, so the calendar popup has to
                // send this key back together with SelectedDate.
                var keys = new NavigationParameters
                {
                    { "DisableDates", false },
                    { "ReturnKey", returnKey }
                };
                await NavigationService.NavigateAsync("SelectDatePopupPage", keys);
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


        #region protected methods
        /// <summary>
        /// Subclass hooks: the account list for the popup, the filtered complaint query, and the
        /// navigation to the new-complaint page.
        /// </summary>
        public abstract Task<List<object>> GetProyets();
        public abstract Task<ObservableCollection<ComplaintHistoryItemViewModel>> GetComplaintList();
        protected abstract void GoToNewComplaint();
        #endregion
    }
}
