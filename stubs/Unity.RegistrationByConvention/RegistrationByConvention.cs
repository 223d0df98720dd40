// Stand-in for Unity.RegistrationByConvention: the classes of an assembly, mapped from all their interfaces, are
// registered in one call. A mapping already in the container is kept unless overwriteExistingMappings is true.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Unity.Injection;
using Unity.Lifetime;

namespace Unity.RegistrationByConvention
{
    public static class AllClasses
    {
        /// <summary>The public concrete classes of the assemblies.</summary>
        public static IEnumerable<Type> FromAssemblies(params Assembly[] assemblies) =>
            assemblies.SelectMany(a => a.GetExportedTypes()).Where(t => t.IsClass && !t.IsAbstract);
    }

    public static class WithMappings
    {
        public static IEnumerable<Type> FromAllInterfaces(Type implementationType) =>
            implementationType.GetInterfaces().Where(i => i != typeof(IDisposable));
    }

    public static class UnityContainerRegistrationByConventionExtensions
    {
        public static IUnityContainer RegisterTypes(this IUnityContainer container, IEnumerable<Type> types,
            Func<Type, IEnumerable<Type>> getFromTypes = null, Func<Type, string> getName = null,
            Func<Type, ITypeLifetimeManager> getLifetimeManager = null, Func<Type, IEnumerable<InjectionMember>> getInjectionMembers = null,
            bool overwriteExistingMappings = false)
        {
            foreach (var type in types)
            {
                var name = getName?.Invoke(type);
                foreach (var from in getFromTypes?.Invoke(type) ?? Enumerable.Empty<Type>())
                    if (overwriteExistingMappings || !container.IsRegistered(from, name))
                        container.RegisterType(from, type, name, getLifetimeManager?.Invoke(type),
                            getInjectionMembers?.Invoke(type)?.ToArray() ?? new InjectionMember[0]);
            }
            return container;
        }
    }
}
