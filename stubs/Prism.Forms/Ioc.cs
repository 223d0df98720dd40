// Stand-in for Prism.Forms / Prism.Unity.Forms 7.2: the container abstraction over Unity and the registration of
// navigation targets, including the two (view, view model[, name]) overloads the app's registration scans call.
using System;
using Prism.Mvvm;
using Prism.Navigation;
using Unity;
using Unity.Lifetime;

namespace Prism.Ioc
{
    public interface IContainerRegistry
    {
        void RegisterInstance(Type type, object instance);

        void RegisterSingleton(Type from, Type to);

        void Register(Type from, Type to);

        void Register(Type from, Type to, string name);
    }

    public interface IContainerProvider
    {
        object Resolve(Type type);
    }

    sealed class UnityContainerExtension : IContainerRegistry, IContainerProvider
    {
        public UnityContainerExtension(IUnityContainer container) => Instance = container;

        public IUnityContainer Instance { get; }

        public void RegisterInstance(Type type, object instance) => Instance.RegisterInstance(type, instance);

        public void RegisterSingleton(Type from, Type to) => Instance.RegisterType(from, to, new ContainerControlledLifetimeManager());

        public void Register(Type from, Type to) => Instance.RegisterType(from, to);

        public void Register(Type from, Type to, string name) => Instance.RegisterType(from, to, name);

        public object Resolve(Type type) => Instance.Resolve(type);
    }

    public static class ContainerExtensions
    {
        public static void RegisterInstance<T>(this IContainerRegistry registry, T instance) => registry.RegisterInstance(typeof(T), instance);

        public static void RegisterSingleton<TFrom, TTo>(this IContainerRegistry registry) where TTo : TFrom => registry.RegisterSingleton(typeof(TFrom), typeof(TTo));

        public static void Register<TFrom, TTo>(this IContainerRegistry registry) where TTo : TFrom => registry.Register(typeof(TFrom), typeof(TTo));

        public static void Register<T>(this IContainerRegistry registry) => registry.Register(typeof(T), typeof(T));

        public static T Resolve<T>(this IContainerProvider provider) => (T)provider.Resolve(typeof(T));

        /// <summary>Registers a page under a navigation name (its type name when none is given).</summary>
        public static void RegisterForNavigation(this IContainerRegistry registry, Type view, string name)
        {
            if (string.IsNullOrWhiteSpace(name))
                name = view.Name;
            registry.Register(typeof(object), view, name);
            PageNavigationRegistry.Register(name, view);
        }

        public static void RegisterForNavigation(this IContainerRegistry registry, Type view, Type viewModel) =>
            registry.RegisterForNavigation(view, viewModel, view.Name);

        public static void RegisterForNavigation(this IContainerRegistry registry, Type view, Type viewModel, string name)
        {
            ViewModelLocationProvider.Register(view.ToString(), viewModel);
            registry.RegisterForNavigation(view, name);
        }

        public static void RegisterForNavigation<TView>(this IContainerRegistry registry, string name = null) =>
            registry.RegisterForNavigation(typeof(TView), name);

        public static void RegisterForNavigation<TView, TViewModel>(this IContainerRegistry registry, string name = null) =>
            registry.RegisterForNavigation(typeof(TView), typeof(TViewModel), name ?? typeof(TView).Name);
    }
}

namespace Prism.Unity
{
    public static class PrismUnityExtensions
    {
        public static IUnityContainer GetContainer(this Prism.Ioc.IContainerRegistry registry) => ((Prism.Ioc.UnityContainerExtension)registry).Instance;

        public static IUnityContainer GetContainer(this Prism.Ioc.IContainerProvider provider) => ((Prism.Ioc.UnityContainerExtension)provider).Instance;
    }
}
