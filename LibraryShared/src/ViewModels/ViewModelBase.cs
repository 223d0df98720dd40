/*
 * Base view model for the app's pages. It resolves dialog and loading components from the Prism
 * Unity container and holds the navigation service. It implements Prism's navigation, page and
 * application lifecycle interfaces as empty virtual methods for subclasses to override.
 * MasterPageViewModel, for example, uses the one-argument constructor and reads NavigationService
 * and DialogsComponent from here.
 */
using LibraryShared.Classes.Components;
using LibraryShared.Classes.Components.Loading;
using Prism;
using Prism.AppModel;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Navigation;
using Prism.Unity;
using System.Threading.Tasks;
using System.Windows.Input;
using Unity;

namespace LibraryShared.ViewModels
{
    public class ViewModelBase : BindableBase, INavigationAware, INavigatedAware, IConfirmNavigation, IDestructible, IPageLifecycleAware, IApplicationLifecycleAware, IInitialize
    {
        private IDialogsComponent _dialogsComponent;
        private ILoadingComponent _loadingComponent;
        private INavigationService _navigationService;
        private bool _isBusy;

        /// <summary>
        /// The private setters mean these components are assigned only by LoadDependencies during
        /// construction.
        /// </summary>
        protected IDialogsComponent DialogsComponent
        {
            get => _dialogsComponent;
            private set
            {
                if (Equals(_dialogsComponent, value))
                {
                    return;
                }

                _dialogsComponent = value;

                RaisePropertyChanged(nameof(DialogsComponent));
            }
        }

        protected ILoadingComponent LoadingComponent
        {
            get => _loadingComponent;
            private set
            {
                if (Equals(_loadingComponent, value))
                {
                    return;
                }

                _loadingComponent = value;

                RaisePropertyChanged(nameof(LoadingComponent));
            }
        }

        /// <summary>
        /// Assigned only by the one-argument constructor; after the parameterless constructor it
        /// stays null, and GoBackCommand and GoToRoot depend on it.
        /// </summary>
        protected INavigationService NavigationService
        {
            get => _navigationService;
            private set
            {
                if (Equals(_navigationService, value))
                {
                    return;
                }

                _navigationService = value;

                RaisePropertyChanged(nameof(NavigationService));
            }
        }

        /// <summary>
        /// CanExecuteCommands reads this flag, so setting it true makes that check return false.
        /// </summary>
        public bool IsBusy
        {
            get => _isBusy;
            set
            {
                if (_isBusy == value)
                {
                    return;
                }

                _isBusy = value;

                RaisePropertyChanged(nameof(IsBusy));
            }
        }

        /// <summary>
        /// Builds a new command on every read.
        /// </summary>
        public ICommand GoBackCommand => new DelegateCommand(async () => await NavigationService.GoBackAsync());
        /// <summary>
        /// Field initializers run before any constructor body, so Container is ready when
        /// LoadDependencies resolves from it; this requires PrismApplicationBase.Current to exist
        /// when a view model is created.
        /// </summary>
        public readonly IUnityContainer Container = PrismApplicationBase.Current.Container.GetContainer();

        public ViewModelBase()
        {
            LoadDependencies();
        }

        public ViewModelBase(INavigationService navigationService)
        {
            NavigationService = navigationService;
            LoadDependencies();
        }

        private void LoadDependencies()
        {
            DialogsComponent = Container.Resolve<IDialogsComponent>();
            LoadingComponent = Container.Resolve<ILoadingComponent>();
        }

        public virtual void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        public virtual void OnNavigatedTo(INavigationParameters parameters)
        {
        }

        public virtual void Destroy()
        {
        }

        public virtual void OnAppearing()
        {
        }

        public virtual void OnDisappearing()
        {
        }

        public virtual void OnResume()
        {
        }

        public virtual void OnSleep()
        {
        }

        public virtual void Initialize(INavigationParameters parameters)
        {
        }

        /// <summary>
        /// Returns false while IsBusy is set; the object argument is ignored, which fits the
        /// canExecute signature of DelegateCommand&lt;object&gt;.
        /// </summary>
        protected bool CanExecuteCommands(object arg)
        {
            return !IsBusy;
        }

        public async Task GoToRoot()
        {
            await NavigationService.GoBackToRootAsync();
        }


        /// <summary>
        /// Always returns true, so every navigation is confirmed unless a subclass overrides this.
        /// </summary>
        public virtual bool CanNavigate(INavigationParameters parameters)
        {
            return true;
        }
    }
}
