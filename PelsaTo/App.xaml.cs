using System.Collections.Generic;
using System.Reflection;
using AutoMapper;
using Constants.Base;
using LibraryBase.Cement.Classes.DependencyClients;
using LibraryBase.Cement.Settings;
using LibraryBase.Welronex.Settings;
using LibraryShared;
using LibraryShared.Classes.Dependencies;
using Prism;
using Prism.Ioc;
using Prism.Unity;
using Xamarin.Essentials;
using Xamarin.Forms;
using CementMaps = LibraryBase.Cement.Settings.AutomapperConfig;
using WelronexMaps = LibraryBase.Welronex.Settings.AutomapperConfig;

namespace PelsaTo
{
    public partial class App : PrismApplication
    {
        public App(IPlatformInitializer initializer) : base(initializer)
        {
        }

        protected override async void OnInitialized()
        {
            InitializeComponent();
            AppShared.OnInitializedAgosOne();
            VersionTracking.Track();

            // The sign-in (a service of its own) registers "LoginPage"; a stored user goes straight to the hub.
            if (string.IsNullOrEmpty(Preferences.Get(GlobalConfig.USER, string.Empty)))
            {
                await NavigationService.NavigateAsync("/LoginPage");
            }
            else
            {
                await NavigationService.NavigateAsync("/TordeRaMainPage/NavigationPage/TordeRaHomePage");
            }
        }

        protected override void OnStart()
        {
            AppShared.OnStartAgosOne();
        }

        protected override void RegisterTypes(IContainerRegistry containerRegistry)
        {
            containerRegistry.RegisterForNavigation<NavigationPage>();
            AppShared.RegisterTypesAgosOne(containerRegistry);
            DependenciesCementContainer.Register(containerRegistry);
            PagesCementContainer.Register(containerRegistry);
            containerRegistry.Register<ICementoDependency, CementClient>();
            DependenciesWelronexContainer.Register(containerRegistry);
            PagesWelronexContainer.Register(containerRegistry);

            Mapper.Initialize(cfg =>
            {
                KeepPublicSourceExtensions((Profile)cfg);
                foreach (var profile in new Profile[]
                {
                    new CementMaps.DtoEntityProfile(),
                    new CementMaps.EntityModelProfile(),
                    new CementMaps.DtoModelProfile(),
                    new CementMaps.ModelViewModelProfile(),
                    new WelronexMaps.DtoEntityProfile(),
                    new WelronexMaps.EntityModelProfile(),
                    new WelronexMaps.DtoModelProfile(),
                    new WelronexMaps.ModelViewModelProfile(),
                    new Domain.Base.Settings.BaseProfile(),
                })
                {
                    cfg.AddProfile(KeepPublicSourceExtensions(profile));
                }
            });
        }

        /// <summary>
        /// AutoMapper 8 also reads the private extension methods of System.Linq.Enumerable, which
        /// on this runtime carry generic constraints it cannot meet; only the public ones are kept.
        /// </summary>
        private static Profile KeepPublicSourceExtensions(Profile profile)
        {
            var methods = (List<MethodInfo>)typeof(Profile)
                .GetField("_sourceExtensionMethods", BindingFlags.Instance | BindingFlags.NonPublic)
                .GetValue(profile);
            methods.RemoveAll(method => !method.IsPublic);
            return profile;
        }
    }
}
