/*
 * Drives the side menu that switches between a cement section and a welronexe section. The
 * constructor reads a stored int preference into _isCement. From that value and from role checks
 * it sets the menu order, the Home state and the visibility flags, then subscribes
 * ShowCreateAddress to SyncAccountsListener. The contact, shopping and FAQ handlers branch on
 * _isCement to pick an analytics event and a route or url. GoToCementPage and GoToWelronexPage
 * store the new choice, run the requested route through ValidatePermissions, and navigate to the
 * matching container page with the result as selectedTab. NavigationService and DialogsComponent
 * come from ViewModelBase.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Common.Base.Dependencies.Preferences;
using Common.Base.Enum;
using Domain.Cemento.Services;
using LibraryShared.Classes.Constants;
using LibraryShared.Classes.Dependencies;
using LibraryShared.Classes.Events;
using LibraryShared.Enums;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Constants.Base;
using Domain.Base.Services.PortalLogin;
using Domain.Base.Models;

namespace LibraryShared.ViewModels
{
    /// <summary>
    /// View model for the side menu. It reads the stored section choice once at construction, so a
    /// section stored later by GoToCementPage or GoToWelronexPage only takes effect when a new
    /// instance is built.
    /// </summary>
    public class MasterPageViewModel : ViewModelBase
    {    
        private readonly IAccountService _accountService;
        private readonly IUserPreferencesDependency _userPreferences;
        private readonly IEventAggregator _evenAgregator;
        private readonly IApplicationService _applicationService;
        private readonly ITordeRaDependency _loginService;
        private readonly IUserPortalLoginService _portalService;
        /// <summary>
        /// Holds the full MasterPageEnum value rather than a bool, and is assigned only in the
        /// constructor, so every handler below branches on the section that was stored when this
        /// instance was built.
        /// </summary>
        private readonly MasterPageEnum _isCement;
        private int _orderCement;
        private int _orderWelronexe;
        private readonly IFirebaseDependency _firebaseDependency;
        private string _appVersion;
        private UserModel _user;
        private bool _showDeleteAccount;
        private bool _showInvoiceWelronex;
        private bool _showInvoiceCement;
        private bool _isMasive;
        private bool _isHome = true;
        private bool _showNewAddress = false;

        /// <summary>
        /// Set only in the constructor: the stored section gets 2 and the other section gets 3,
        /// with Home using the same order as Cement.
        /// </summary>
        public int OrderCement
        {
            get => _orderCement;
            set
            {
                if (_orderCement == value)
                {
                    return;
                }

                SetProperty(ref _orderCement, value);
            }
        }

        public int OrderWelronexe
        {
            get => _orderWelronexe;
            set
            {
                if (_orderWelronexe == value)
                {
                    return;
                }

                SetProperty(ref _orderWelronexe, value);
            }
        }

        public string AppVersion
        {
            get => _appVersion;
            set
            {
                if (_appVersion == value)
                {
                    return;
                }

                _appVersion = value;
                RaisePropertyChanged(nameof(AppVersion));
            }
        }

        public UserModel User
        {
            get => _user;
            set
            {
                if (Equals(_user, value))
                {
                    return;
                }

                _user = value;
                RaisePropertyChanged(nameof(User));
            }
        }

        public bool ShowDeleteAccount
        {
            get => _showDeleteAccount;
            set
            {
                if (_showDeleteAccount == value)
                {
                    return;
                }
                _showDeleteAccount = value;
                RaisePropertyChanged(nameof(ShowDeleteAccount));
            }
        }

        public bool IsHome
        {
            get => _isHome;
            set
            {
                if (_isHome == value)
                    return;

                _isHome = value; RaisePropertyChanged(nameof(IsHome)); 
            }
        }
        /// <summary>
        /// Getter-only and assigned once in the constructor from IsHome and ShowDeleteAccount, so
        /// it never raises a change notification.
        /// </summary>
        public bool ShowMenuOptions { get; }
        public bool ShowNewAddress
        {
            get => _showNewAddress;
            set
            {
                if (_showNewAddress == value)
                    return;

                _showNewAddress = value;

                RaisePropertyChanged(nameof(ShowNewAddress));
            }
        }
        /// <summary>
        /// Getter-only and set to true in the constructor, so bindings see a fixed value;
        /// IsExpandedOptions is never assigned here and stays false.
        /// </summary>
        public bool IsExpandedCement { get; }
        public bool IsExpandedWelronex { get; }
        public bool IsExpandedOptions { get; }
        /// <summary>
        /// These three expression-bodied properties build a new DelegateCommand on every read,
        /// unlike the commands below, which are created once in the constructor.
        /// </summary>
        public DelegateCommand<object> GoToCementPageCommand => new DelegateCommand<object>(GoToCementPage);
        public DelegateCommand<object> GoToWelronexPageCommand => new DelegateCommand<object>(GoToWelronexPage);
        public DelegateCommand<object> GoToDeleteAccountCommand => new DelegateCommand<object>(GoToDeleteAccountPage);
        public DelegateCommand<object> GoContactUsCommand{ get; }
        public DelegateCommand<object> GoShoppingResourceCommand { get; }
        public DelegateCommand<object> GoFAQCommand { get; }
        public DelegateCommand<object> GoTermsCommand { get; }
        public DelegateCommand<object> LogoutCommand { get; }
        
        public bool ShowInvoiceWelronex
        {
            get => _showInvoiceWelronex;
            private set
            {
                if (_showInvoiceWelronex == value)
                    return;

                _showInvoiceWelronex = value;

                RaisePropertyChanged(nameof(ShowInvoiceWelronex));
            }
        }
        
        public bool ShowInvoiceCement
        {
            get => _showInvoiceCement;
            private set
            {
                if (_showInvoiceCement == value)
                    return;

                _showInvoiceCement = value;

                RaisePropertyChanged(nameof(ShowInvoiceCement));
            }
        }
        
        public bool IsMasive
        {
            get => _isMasive;
            private set
            {
                if (_isMasive == value)
                    return;

                _isMasive = value;

                RaisePropertyChanged(nameof(IsMasive));
            }
        }



        public MasterPageViewModel(
            IAccountService accountService, 
            INavigationService navigationService, 
            IUserPreferencesDependency userPreferences,
            IApplicationService applicationService,
            ITordeRaDependency loginService,
            IEventAggregator evenAgregator,
            IUserPortalLoginService portalLoginService,
            IFirebaseDependency firebaseDependency) : base(navigationService)
        {
            _accountService = accountService;
            _loginService = loginService;
            _userPreferences = userPreferences;
            _evenAgregator = evenAgregator;
            _applicationService = applicationService;
            // True only when running on iOS; besides its own binding, it also decides
            // ShowMenuOptions when the stored section is Home.
            ShowDeleteAccount = Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.iOS;
            _portalService = portalLoginService;

            // Read once from the installed package through Xamarin.Essentials; the setter skips
            // the change event when the value is equal.
            AppVersion = Xamarin.Essentials.AppInfo.VersionString;
            // _portalService has to be assigned before this call, which is why its assignment sits
            // just above.
            User = _portalService.GetUser();
            // The stored int is cast without a range check. Any value that isn't Welronexe or
            // Cement falls to the default branch and behaves as Home.
            _isCement = (MasterPageEnum)_userPreferences.GetStoredIntValue(GlobalConfig.IsCementOption);
            
            // Example: after GoToWelronexPage has stored its value, a new instance takes the
            // Welronexe case, giving OrderWelronexe 2, OrderCement 3 and IsHome false.
            switch (_isCement)
            {
                case MasterPageEnum.Welronexe:
                    OrderWelronexe = 2;
                    OrderCement = 3;
                    IsHome = false;
                    break;

                case MasterPageEnum.Cement:
                    OrderCement = 2;
                    OrderWelronexe = 3;
                    IsHome = false;
                    break;

                default:
                case MasterPageEnum.Home:
                    OrderCement = 2;
                    OrderWelronexe = 3;
                    IsHome = true;                    
                    break;
            }
            // On Home the menu options follow ShowDeleteAccount, so they appear only on iOS; in
            // either section they are always shown.
            ShowMenuOptions = IsHome ? ShowDeleteAccount : true;
            // Only the welronexe invoice flag is computed here, using the same application id that
            // ValidatePermissions uses for the welronexe section.
            ShowInvoiceWelronex = _applicationService.IsRoleEnabledBySectionIdAndApplicationId((int)RolesEnum.Invoices, "85777315-719A-4D46-B69F-D36385E39533");
            GoContactUsCommand = new DelegateCommand<object>(GoContactUsCommandExecute);
            GoShoppingResourceCommand = new DelegateCommand<object>(GoShoppingResourceCommandExecute);
            GoFAQCommand = new DelegateCommand<object>(GoFAQCommandExecute);
            GoTermsCommand = new DelegateCommand<object>(GoTermsCommandExecute);
            // The lambda is an async void delegate, so Execute can return before the confirmation
            // dialog has been answered.
            LogoutCommand = new DelegateCommand<object>(async _ => await LogoutCommandExecute());
            // The handlers above read _firebaseDependency only when they run, so assigning it
            // after the commands are created is enough.
            _firebaseDependency = firebaseDependency;
            IsExpandedCement = true;
            IsExpandedWelronex = true;
            // Removing this instance's handler before adding it keeps at most one subscription of
            // ShowCreateAddress for this instance on the event.
            _evenAgregator.GetEvent<SyncAccountsListener>().Unsubscribe(ShowCreateAddress);
            _evenAgregator.GetEvent<SyncAccountsListener>().Subscribe(ShowCreateAddress);
        }

        /// <summary>
        /// Asks for confirmation through the base DialogsComponent; Logout is called only when the
        /// user accepts, and nothing happens on cancel.
        /// </summary>
        private async Task LogoutCommandExecute()
        {
            var logoutConfirm = await DialogsComponent.Confirm("Estás a punto de cerrar tu sesión, ¿Deseas continuar?", "Aceptar", "Cancelar");
            if (logoutConfirm)
            {
                _loginService.Logout();
            }
        }

        /// <summary>
        /// Anything other than Cement, including Home, takes the welronexe branch. The same rule
        /// applies in the shopping and FAQ handlers.
        /// </summary>
        private async void GoContactUsCommandExecute(object obj)
        {
            if (_isCement == MasterPageEnum.Cement)
            {
                _firebaseDependency.SendEvent("Contactenos Cemento", "Contactenos Cemento");
                await NavigationService.NavigateAsync("/CementMainPage/NavigationPage/ContactUsPage");
            }
            else
            {
                _firebaseDependency.SendEvent("Contactenos Welronexo", "Contactenos Welronexo");
                await NavigationService.NavigateAsync("/WelronexMainPage/NavigationPage/ContactUsPage");
            }
        }
        
        /// <summary>
        /// Both branches navigate to the same WebSitePage route; only the analytics event and the
        /// url parameter differ. IsPayMethods is sent only by this handler.
        /// </summary>
        private async void GoShoppingResourceCommandExecute(object obj)
        {
            var parameters = new NavigationParameters
            {
                { "icon", "Shared.Options.Nav.shopping-resource" },
                { "title", "Otros medios de compra" },
                { "IsPayMethods", true }
            };
            if (_isCement == MasterPageEnum.Cement)
            {
                _firebaseDependency.SendEvent("Como comprar Cemento", "Cómo comprar Cemento");
                parameters.Add("url", "https://contents.example/Cement/HowToBuy");
            }
            else
            {
                _firebaseDependency.SendEvent("Como comprar Welronexo", "Cómo comprar Welronexo");
                parameters.Add("url", "https://contents.example/Welronexe/HowToBuy");
            }
            await NavigationService.NavigateAsync("/CementMainPage/NavigationPage/WebSitePage", parameters);
        }
        
         /// <summary>
         /// Same pattern as the shopping handler but without IsPayMethods: the section picks the
         /// event name and url, and the route stays fixed.
         /// </summary>
         private async void GoFAQCommandExecute(object obj)
        {
            var parameters = new NavigationParameters
            {
                { "icon", "Shared.Options.Nav.FAQ" },
                { "title", "Preguntas Frecuentes" },
            };
            if (_isCement == MasterPageEnum.Cement)
            {
                _firebaseDependency.SendEvent("Preguntas frecuentes Cemento", "Preguntas frecuentes Cemento");

                parameters.Add("url", "https://contents.example/Cement/FrequentQuestions");
            }
            else
            {
                _firebaseDependency.SendEvent("Preguntas frecuentes Welronexo", "Preguntas frecuentes Welronexo");
                parameters.Add("url", "https://contents.example/Welronexe/FrequentQuestions");
            }
            await NavigationService.NavigateAsync("/CementMainPage/NavigationPage/WebSitePage", parameters);
        }

         /// <summary>
         /// No section check here; the same event, parameters and route are used whether the stored
         /// section is Cement, Welronexe or Home.
         /// </summary>
         private async void GoTermsCommandExecute(object obj)
         {
             var parameters = new NavigationParameters
             {
                 { "icon", "Shared.Options.Nav.terms" },
                 { "title", "Términos y condiciones" },
             };
             _firebaseDependency.SendEvent("Términos y condiciones", "Términos y condiciones");
             
             await NavigationService.NavigateAsync("/CementMainPage/NavigationPage/TermsAndConditionsPage", parameters);
         }
        
       /// <summary>
       /// Marks the cement home modal as disabled, stores the cement choice, and turns the route
       /// into a permitted tab or a permission request. It then navigates with an absolute route,
       /// so the navigation stack is replaced.
       /// </summary>
       private async void GoToCementPage(object route)
        {
            var parameters = new NavigationParameters();

            // The static flag stays true for the whole navigation and one further yield, so any
            // code that reads it during that window sees it set.
            CementNavigationStatics.HomeModalTempDisabled = true;
            // The value 2 is stored here and 1 in GoToWelronexPage. These match the cast read back
            // in the constructor.
            _userPreferences.StoreIntValue(GlobalConfig.IsCementOption, 2);
            // Passing true makes the role check use the cement application id and sends a denied
            // request to CementHomePage/RequestPermissionPage.
            var routeValidated = ValidatePermissions(route, parameters, true);
            await NavigationService.NavigateAsync($"/CementMainPage/NavigationPage/CementContainerPage?selectedTab={routeValidated}", parameters);
            // Yielding once before clearing the flag lets work queued during navigation run while
            // the flag is still true.
            await Task.Yield();
            CementNavigationStatics.HomeModalTempDisabled = false;
        }

        /// <summary>
        /// Maps a menu route to the selectedTab value. A listed route is kept only if its role is
        /// enabled for the section's application id. Otherwise it is replaced by that section's
        /// RequestPermissionPage, and RequestRole and AppId are added to the caller's parameters,
        /// which travel with the navigation.
        /// </summary>
        private string ValidatePermissions(object route, NavigationParameters parameters, bool isCement)
        {
            
            // A null or non-string command parameter yields an empty string, so the caller
            // navigates with an empty selectedTab.
            if (!(route is string routeString))
            {
                return string.Empty;
            }

            // One table serves both sections, and the lookup ignores isCement; CementQuotes,
            // ConsultQuotes and MyQueries each guard two routes.
            var validRouteConfig = new[]
            {
                ("CementHomePage/CementInvoicesQueryPage", RolesEnum.Invoices),
                ("CementStepOnePage", RolesEnum.CementQuotes),
                ("ConsultHomePage", RolesEnum.ConsultQuotes),
                ("CementMyQueriesPage", RolesEnum.MyQueries),
                ("SelectProductPage", RolesEnum.CementQuotes),
                ("WelronexeConsultHomePage", RolesEnum.ConsultQuotes),
                ("WelronexMyQueriesPage", RolesEnum.MyQueries)
            };
            
            var validRoute = validRouteConfig.FirstOrDefault(x => x.Item1 == routeString);

            // FirstOrDefault on value tuples returns (null, default) when nothing matches, so a
            // route that is not in the table passes through unchanged without any role check.
            if (validRoute.Item1 == null && validRoute.Item2 == default)
            {
                return routeString;
            }

            var roleId = validRoute.Item2;
            var rolePage = isCement ? "CementHomePage/" : "WelronexHomePage/";
            var appId = isCement ? "CA31FB0D-EB1A-4D69-B94D-C5971735F656" : "85777315-719A-4D46-B69F-D36385E39533";
            var isRoleEnabled = _applicationService.IsRoleEnabledBySectionIdAndApplicationId((int)roleId, appId);

            if (isRoleEnabled)
            {
                return routeString;
            }

            // Example: WelronexMyQueriesPage with the MyQueries role disabled returns
            // WelronexHomePage/RequestPermissionPage, with RequestRole set to MyQueries and AppId
            // set to the welronexe id.
            parameters.Add("RequestRole", roleId);
            parameters.Add("AppId", appId);
            return $"{rolePage}RequestPermissionPage";
        }
        
        /// <summary>
        /// Mirror of GoToCementPage for the welronexe section: it sets the welronexe static flag,
        /// stores the other section value, validates with isCement false and navigates to
        /// WelronexContainerPage.
        /// </summary>
        private async void GoToWelronexPage(object route)
        {
            var parameters = new NavigationParameters();
            WelronexeNavigationStatics.HomeModalTempDisabled = true;
            _userPreferences.StoreIntValue(GlobalConfig.IsCementOption, 1);
            var validatedRoute = ValidatePermissions(route, parameters, false);
            await NavigationService.NavigateAsync($"/WelronexMainPage/NavigationPage/WelronexContainerPage?selectedTab={validatedRoute}", parameters);
            await Task.Yield();
            WelronexeNavigationStatics.HomeModalTempDisabled = false;
        }
        
        /// <summary>
        /// Absolute route with no parameters and no analytics event.
        /// </summary>
        private async void GoToDeleteAccountPage(object route)
        {            
            await NavigationService.NavigateAsync("/TordeRaMainPage/NavigationPage/DeleteAccountPage");
        }
        
        /// <summary>
        /// This handles SyncAccountsListener. The create-address option needs both the event flag
        /// and the CementQuotes role in the cement application. The role is checked only against
        /// the cement application, even from the welronexe section.
        /// </summary>
        private void ShowCreateAddress(bool isMasive)
        {
            // The role is looked up on every event, so a role change takes effect on the next
            // SyncAccountsListener publish.
            var showCreateAddress = _applicationService.IsRoleEnabledBySectionIdAndApplicationId((int)RolesEnum.CementQuotes, "CA31FB0D-EB1A-4D69-B94D-C5971735F656");
            ShowNewAddress = isMasive && showCreateAddress; 
        }
    }
}
