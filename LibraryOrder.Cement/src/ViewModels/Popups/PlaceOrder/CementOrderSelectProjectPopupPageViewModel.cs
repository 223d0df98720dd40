/*
 * Backs a popup that lists the user's accounts as selectable projects, filters them by typed text,
 * and returns the chosen account to the previous page. On navigation it reads an optional title,
 * awaits an account sync, reads the accounts and maps them to project rows. Each row gets a Select
 * handler and is paired with the account it came from. Changing Project re-maps AllAccounts,
 * filtered by name when the text is not empty. Picking a row navigates back with a
 * "SelectedProject" parameter and then logs a telemetry event.
 */
using AutoMapper;
using Common.Base.Dependencies.Mapper;
using Common.Cemento.Constants;
using Common.Shared.Classes.Helpers;
using Common.Shared.Classes.Resources;
using PropertyChanged;
using Domain.Cemento.Models;
using Domain.Cemento.Services;
using LibraryShared.Cement.ViewModels.Domain;
using LibraryShared.Cement.Views.Popups;
using LibraryShared.Classes;
using LibraryShared.Classes.Extensions;
using LibraryShared.Classes.Helpers;
using LibraryShared.ViewModels;
using Newtonsoft.Json;
using Prism.Commands;
using Prism.Common;
using Prism.Navigation;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LibraryOrder.Cement.ViewModels.Popups.PlaceOrder
{
    public class CementOrderSelectProjectPopupPageViewModel : ViewModelBase
    {
        #region Prooperties
        readonly IAccountService _accountService;

        IMapper _mapper1;
        string _project;
        string _selectProjectTitle;
        bool showNoItemsFound;
        ICollection<ProjectViewModel> _projects;
        /// <summary>
        /// Pairs each row with the account it was mapped from, by list position; it is cleared on
        /// every SetupViewModels call, so it only covers the rows most recently built.
        /// </summary>
        readonly Dictionary<ProjectViewModel, AccountModel> _accountsByProject = new Dictionary<ProjectViewModel, AccountModel>();

        /// <summary>
        /// Set only in the constructor through the private setter, which skips the notification
        /// when the same mapper is assigned again.
        /// </summary>
        protected IMapper _mapper
        {
            get => _mapper1;
            private set
            {
                if (Equals(_mapper1, value)) return;
                _mapper1 = value;
                OnPropertyChanged(nameof(_mapper));
            }
        }

        [DoNotNotify]
        public string Project { get => _project; set { if (string.Equals(_project, value, StringComparison.Ordinal)) return; _project = value; OnProjectChanged(); OnPropertyChanged(nameof(Project)); } }

        [DoNotNotify]
        public string SelectProjectTitle { get => _selectProjectTitle; set { if (string.Equals(_selectProjectTitle, value, StringComparison.Ordinal)) return; _selectProjectTitle = value; OnPropertyChanged(nameof(SelectProjectTitle)); } }

        [DoNotNotify]
        public bool ShowNoItemsFound { get => showNoItemsFound; set { if (showNoItemsFound == value) return; showNoItemsFound = value; OnPropertyChanged(nameof(ShowNoItemsFound)); } }

        public ICollection<ProjectViewModel> Projects { get => _projects; set { if (Equals(Projects, value)) return; _projects = value; OnPropertyChanged(nameof(Projects)); } }

        /// <summary>
        /// Each read of this property builds a new command; executing it closes the popup without a
        /// selection.
        /// </summary>
        public ICommand TempCommand => new DelegateCommand(async () => await GoBack());

        public ICollection<AccountModel> AllAccounts { get; set; }

        #endregion

        #region Constructors
        public CementOrderSelectProjectPopupPageViewModel(INavigationService navigationService, IAccountService accountService, IMapperDependency mapperDependency) : base(navigationService)
        {            
            _accountService = accountService;
            _mapper = mapperDependency.GetMapper();
        }
        #endregion

        #region NavigationEvents

        public async override void OnNavigatedTo(INavigationParameters parameters)
        {
            // Without the key the title keeps its earlier value.
            if (parameters.ContainsKey("ProjectTitle"))
            {
                SelectProjectTitle = parameters.GetValue<string>("ProjectTitle");
            }

            // The flag chooses which accounts GetAllAccounts returns and is passed on to
            // SetupViewModels.
            await LoadData(parameters.GetValue<bool>(nameof(CementOrderParameter.FromPurchaseOrder)));

            base.OnNavigatedTo(parameters);
        }
        #endregion

        #region Events

        public void OnProjectChanged()
        {
            // Text typed before LoadData has filled AllAccounts leaves the list untouched.
            if (AllAccounts == null) return;

            var viewModels = SetupViewModels(AllAccounts);
            if (string.IsNullOrEmpty(Project))
            {
                Projects = new System.Collections.ObjectModel.ObservableCollection<ProjectViewModel>(viewModels);
            }
            else
            {
                // Only the search text is trimmed, and both sides are upper-cased, so " obra "
                // matches the name "Obra Norte".
                var filteredProjects = AllAccounts.Where(x => x.Name.ToUpper().Contains(Project.ToUpper().Trim()));
                viewModels = SetupViewModels(filteredProjects);
                Projects = new System.Collections.ObjectModel.ObservableCollection<ProjectViewModel>(viewModels);
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Carga la data asociada al usuario para la generacion de la orden de pedido
        /// </summary>
        /// <returns>Task</returns>
        async Task LoadData(bool fromPurchase = false)
        {
            try
            {
                // The loading indicator is disposed when the block ends, also when an exception
                // leaves it.
                using (LoadingComponent.Show())
                {

                    // The sync is awaited before GetAllAccounts reads the accounts.
                    await _accountService.SyncAccounts();


                    AllAccounts = _accountService.GetAllAccounts(fromPurchase, false);

                    // se hace el cast al viewmodel                          
                    var viewModels = SetupViewModels(AllAccounts, fromPurchase);

                    Projects = new System.Collections.ObjectModel.ObservableCollection<ProjectViewModel>(viewModels);

                    // Reset first so a non-empty reload hides a message left by an earlier empty
                    // one.
                    ShowNoItemsFound = false;
                    if (!Projects.Any())
                    {
                        ShowNoItemsFound = true;
                    }



                }
            }
            catch (Exception e)
            {
                // Any failure in sync, read or mapping goes to ExceptionHelper, and Projects keeps
                // its previous value.
                await ExceptionHelper.Handle(e, this);
            }
        }

        List<ProjectViewModel> SetupViewModels(IEnumerable<AccountModel> filteredProjects, bool fromPurchase = false)
        { 
            var accounts = filteredProjects.ToList();
            // AutoMapper keeps list order, which the position-based pairing below relies on.
            var viewModels = _mapper.Map<List<ProjectViewModel>>(accounts);
            viewModels.ForEach(project =>
            {
                var client = project.Client.Trim();
                // With Client " ACME " and Name "Planta 1" the row shows "ACME - Planta 1"; a name
                // already containing "ACME" (case-sensitive) is left as is.
                if (!project.Name.Contains(client))
                {
                    project.Name = $"{client} - {project.Name.Trim()}";
                }
                project.Select += Project_Select;
            });

            _accountsByProject.Clear();
            // Bounded by both counts so a length mismatch cannot index past either list.
            for (var i = 0; i < viewModels.Count && i < accounts.Count; i++)
            {
                _accountsByProject[viewModels[i]] = accounts[i];
            }

            return viewModels;
                       
        }

        async Task Project_Select(ProjectViewModel sender)
        {
            // The account the tapped row was mapped from is returned. Only if that row is unknown
            // is the match made on Client alone. If nothing matches, null is passed back.
            var selectedAccount = _accountsByProject.TryGetValue(sender, out var account) ? account : AllAccounts.FirstOrDefault(x => x.Client == sender.Client);
            var parameters = new NavigationParameters()
            {
                {"SelectedProject",selectedAccount }
            };
            // Telemetry is recorded only after the back navigation has completed.
            await NavigationService.GoBackAsync(parameters);

            //Telemetry
            Dictionary<string, string> aditionalInformation = new Dictionary<string, string>();
            // The trimmed name is stored as a JSON string, so a missing account is logged as null.
            aditionalInformation.Add("Proyect", JsonConvert.SerializeObject(selectedAccount?.Name?.Trim()));
            AppCenterAnalyticsHelper.RegisterEvent(TypeEvent.View, Common.Shared.Classes.Resources.AppCenterLogMessage.OrderProjectSelectionEvent, aditionalInformation);
        }

        async Task GoBack()
        {
            // Returns without parameters, so the previous page receives no SelectedProject.
            await NavigationService.GoBackAsync();
        }

        #endregion
    }
}
