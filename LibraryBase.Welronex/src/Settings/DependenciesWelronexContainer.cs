/*
 * Registers repository and service implementations in the Unity container behind Prism by scanning
 * two assemblies by class-name convention. Register runs two RegisterTypes passes, first for
 * classes ending in "Repository", then for classes ending in "Service". Mappings are never
 * overwritten, so the order of the passes decides which implementation an interface gets.
 */
using Domain.Welronexo.Services.Account;
using Prism.Ioc;
using Prism.Unity;
using System;
using System.Linq;
using System.Reflection;
using Unity.RegistrationByConvention;

namespace LibraryBase.Welronex.Settings
{
    public class DependenciesWelronexContainer
    {
        public static void Register(IContainerRegistry containerRegistry)
        {
            // The marker interface only locates the assembly to scan. The variable is reused for
            // the second pass.
            var identificadores = typeof(Infraestructure.Welronexo.Repositories.WS.IWsAccountRepository).Assembly;

            // Every welronexe class whose name ends in "Repository" is mapped under all its
            // interfaces; existing mappings are kept, so a type registered earlier for an
            // interface wins.
            containerRegistry.GetContainer()
                .RegisterTypes(
                                AllClasses
                                .FromAssemblies(identificadores)
                                .Where(t => t.Name.EndsWith("Repository")),
                                WithMappings.FromAllInterfaces,
                                getName: null,
                                getLifetimeManager: null,
                                getInjectionMembers: null,
                                overwriteExistingMappings: false);

            identificadores = typeof(Domain.Welronexo.Services.Product.IProductService).Assembly;

            // Uses the same convention for class names ending in "Service". This pass runs second
            // and keeps existing mappings, so an interface already mapped by the repository pass
            // stays mapped to the repository.
            containerRegistry.GetContainer()
                .RegisterTypes(
                                AllClasses
                                .FromAssemblies(identificadores)
                                .Where(t => t.Name.EndsWith("Service")),
                                WithMappings.FromAllInterfaces,
                                getName: null,
                                getLifetimeManager: null,
                                getInjectionMembers: null,
                                overwriteExistingMappings: false);
        }
    }
}
