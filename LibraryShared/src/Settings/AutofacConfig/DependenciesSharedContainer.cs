using Infraestructure.Base.Repositories;
using Infraestructure.Base.Repositories.WS;
using Unity;
using Unity.Lifetime;
using Base.Infraestructure.Repositories.Data;
using Common.Base.Dependencies.Handlers;
using Common.Base.Dependencies.Mapper;
using Common.Base.Dependencies.Networking;
using Common.Base.Dependencies.Preferences;
using Domain.Base.Services;
using LibraryShared.Classes.Components;
using LibraryShared.Classes.Components.Loading;
using LibraryShared.Classes.Components.Timer;
using LibraryShared.Classes.DependencyClients;
using LibraryShared.ViewModels.Partials;
using PelsaTo.Classes.Component;
using Prism.Ioc;
using Prism.Unity;
using System.Linq;
using Unity.RegistrationByConvention;

namespace LibraryShared.Settings.AutofacConfig
{
    /// <summary>
    /// Registers what every business line shares: the Base repositories, the Domain.Base
    /// services, the device clients and the UI components.
    /// </summary>
    public class DependenciesSharedContainer
    {
        public static void Register(IContainerRegistry containerRegistry)
        {
            var container = containerRegistry.GetContainer();

            // The scans of the business lines do not reach the Base assembly.
            container.RegisterTypes(
                AllClasses.FromAssemblies(typeof(ITokenRepository).Assembly)
                    .Where(t => t.Name.EndsWith("Repository")),
                WithMappings.FromAllInterfaces);

            container.RegisterTypes(
                AllClasses.FromAssemblies(typeof(IUtilService).Assembly)
                    .Where(t => t.Namespace != null && t.Namespace.StartsWith("Domain.Base") && t.Name.EndsWith("Service")),
                WithMappings.FromAllInterfaces);
            container.RegisterType<IScoreExperienceRepository, ScoreExperienceRepository>();

            container.RegisterType<IMapperDependency, MapperClient>(new ContainerControlledLifetimeManager());
            container.RegisterType<IUserPreferencesDependency, UserPreferencesDependency>(new ContainerControlledLifetimeManager());
            container.RegisterType<NetworkClient>(new ContainerControlledLifetimeManager());
            container.RegisterFactory<INetworkDependency>(c => c.Resolve<NetworkClient>());
            container.RegisterFactory<ITlsClientHandler>(c => c.Resolve<NetworkClient>());

            // The loading component counts the open indicators, so every view model shares one.
            container.RegisterType<IDialogsComponent, DialogsComponent>(new ContainerControlledLifetimeManager());
            container.RegisterType<ILoadingComponent, LoadingComponent>(new ContainerControlledLifetimeManager());
            // Each countdown keeps its own state.
            container.RegisterType<ITimerComponent, TimerComponent>();

            // Title bar of the pages.
            containerRegistry.Register<NavTitleSharedViewModel>();
        }
    }
}
