// Stand-in for Prism.Forms / Prism.Unity.Forms 7.2: the application base. The constructor builds the Unity container,
// registers what Prism provides, lets the platform and then the app register theirs, and calls OnInitialized.
using Prism.AppModel;
using Prism.Common;
using Prism.Events;
using Prism.Ioc;
using Prism.Mvvm;
using Prism.Navigation;
using Prism.Services;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Services;
using Unity;
using Unity.Resolution;
using Xamarin.Forms;

namespace Prism
{
    public interface IPlatformInitializer
    {
        void RegisterTypes(IContainerRegistry containerRegistry);
    }

    public abstract class PrismApplicationBase : Application
    {
        readonly UnityContainerExtension _container;

        public static new PrismApplicationBase Current => (PrismApplicationBase)Application.Current;

        public IContainerProvider Container => _container;

        /// <summary>The application-level navigation service (no page of its own: absolute navigation).</summary>
        protected INavigationService NavigationService { get; set; }

        protected PrismApplicationBase(IPlatformInitializer initializer = null)
        {
            _container = new UnityContainerExtension(new UnityContainer());
            ViewModelLocationProvider.SetDefaultViewModelFactory(CreateViewModel);
            RegisterRequiredTypes(_container);
            initializer?.RegisterTypes(_container);
            RegisterTypes(_container);
            NavigationService = _container.Resolve<INavigationService>();
            ModalPopped += (s, e) => PageNavigationService.OnSystemModalPopped(e.Modal);
            PopupNavigation.Instance.Popped -= PageNavigationService.OnSystemPopupPopped;
            PopupNavigation.Instance.Popped += PageNavigationService.OnSystemPopupPopped;
            OnInitialized();
        }

        protected abstract void RegisterTypes(IContainerRegistry containerRegistry);

        protected abstract void OnInitialized();

        void RegisterRequiredTypes(UnityContainerExtension registry)
        {
            var container = registry.Instance;
            container.RegisterInstance<IContainerRegistry>(registry);
            container.RegisterInstance<IContainerProvider>(registry);
            container.RegisterInstance<IEventAggregator>(new EventAggregator());
            container.RegisterInstance<INavigationService>(new PageNavigationService(container, null));
            container.RegisterInstance<IPopupNavigation>(PopupNavigation.Instance);
            container.RegisterSingleton<IPageDialogService, PageDialogService>();
        }

        /// <summary>A page's view model gets the page's own navigation service; other views get the container's.</summary>
        object CreateViewModel(object view, System.Type viewModelType) => view is Page page
            ? _container.Instance.Resolve(viewModelType, new DependencyOverride(typeof(INavigationService), PageNavigationService.For(page)))
            : _container.Instance.Resolve(viewModelType);

        protected override void OnSleep() => OnLifecycle(a => a.OnSleep());

        protected override void OnResume() => OnLifecycle(a => a.OnResume());

        void OnLifecycle(System.Action<IApplicationLifecycleAware> action)
        {
            if (MainPage != null)
                PageUtilities.Invoke(PageUtilities.GetCurrentPage(MainPage), action);
        }
    }
}

namespace Prism.Unity
{
    public abstract class PrismApplication : PrismApplicationBase
    {
        protected PrismApplication(IPlatformInitializer initializer = null) : base(initializer)
        {
        }
    }
}
