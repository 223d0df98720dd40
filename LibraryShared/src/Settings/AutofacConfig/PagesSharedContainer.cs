/*
 * Registers every type in this assembly whose name ends in "Page" for Prism navigation. Each page
 * is paired with the view model whose name reduces to the same stem once "Page" or "ViewModel" is
 * removed. Two partial views that the scan cannot find are then linked to their view models by
 * hand.
 */
using Prism.Ioc;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace LibraryShared.Settings.AutofacConfig
{
    public class PagesSharedContainer
    {
        public static void Register(IContainerRegistry containerRegistry)
        {
            var patternPage = @"(Page)$";
            var patternViewModel = @"(ViewModel)$";
            var patternReplace = @"(ViewModel)|(Page)";

            Regex replaceRegex = new Regex(patternReplace);


            List<Type> pages = GetListTypesByAssembly(patternPage, typeof(Views.Pages.RequestPermissionPage).Assembly);
            List<Type> viewModels = GetListTypesByAssembly(patternViewModel, typeof(Views.Pages.RequestPermissionPage).Assembly);

            foreach (var page in pages)
            {
                // The unanchored regex removes every "Page" or "ViewModel" in a name, so OrderPage
                // and OrderViewModel both reduce to "Order". If two view models reduce alike, the
                // first in GetTypes order wins.
                var vm = viewModels.FirstOrDefault(vm => replaceRegex.Replace(vm.Name, "") == replaceRegex.Replace(page.Name, ""));
                if (vm != null)
                {
                    containerRegistry.RegisterForNavigation(page, vm);
                }
                else
                {
                    // Without a matching view model, the page is registered under its own type
                    // name and no view model type is passed.
                    containerRegistry.RegisterForNavigation(page, page.Name);
                }
            }

            // NavTitleShared and NavbarTordeRa do not end in "Page", so the loop above never
            // reaches them.
            ViewModelLocationProvider.Register<Views.Partials.NavTitleShared, ViewModels.Partials.NavTitleSharedViewModel>();
            ViewModelLocationProvider.Register<Views.Navigation.NavbarTordeRa, ViewModels.Navigation.NavbarTordeRaViewModel>();
        }

        /// <summary>
        /// Assembly.GetTypes returns all types, nested and non-public ones included, so any of them
        /// with a matching name is picked up.
        /// </summary>
        private static List<Type> GetListTypesByAssembly(string patternPage, Assembly assembly)
        {
            Regex regexPage = new Regex(patternPage);
            return assembly.GetTypes().Where(type => regexPage.IsMatch(type.Name)).ToList();
        }
    }
}
