/*
 * Registers repositories and services by naming convention in the Unity container behind Prism,
 * mapping each matching class from every interface it implements.
 */
using Infraestructure.Cemento.Repositories.Data;
using Prism.Ioc;
using System.Linq;
using System.Reflection;
using Unity.RegistrationByConvention;
using Domain.Cemento.Services;
using Prism.Unity;

namespace LibraryBase.Cement.Settings
{
    public class DependenciesCementContainer
    {
        public static void Register(IContainerRegistry containerRegistry)
        {
            var container = containerRegistry.GetContainer();

            // The assembly holding IAccountRepository is scanned for classes whose names end in
            // "Repository"; the check is case-sensitive, so a class not named this way is left
            // unregistered.
            container.RegisterTypes(
            AllClasses.FromAssemblies(typeof(IAccountRepository).Assembly)
                .Where(t => t.Name.EndsWith("Repository")),
            WithMappings.FromAllInterfaces);

            container.RegisterTypes(
            AllClasses.FromAssemblies(typeof(IAccountService).Assembly)
                .Where(t => t.Name.EndsWith("Service")),
            WithMappings.FromAllInterfaces);
        }
    }
}
