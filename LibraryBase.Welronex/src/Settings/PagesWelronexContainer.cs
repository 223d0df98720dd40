/*
 * Registers pages for Prism navigation by matching them to view models by name. Register collects
 * "Page" and "ViewModel" types from five assemblies, each found through a marker type. It pairs
 * each page with a view model whose name matches once those suffixes are removed. It then
 * registers one wallet-detail page by hand.
 */
using LibraryBase.Welronex.Views.Pages.Navigation;
using LibraryComplement.Welronex.Views.Pages.WelronexHome;
using VeldaNix.Welronex.Views.Pages;
using LibraryOrder.Welronex.Views.Pages.PlaceOrder;
using LibraryShared.Welronex.ViewModels.Pages.MyQueries.WalletStatus;
using LibraryShared.Welronex.Views.Pages.Complaints;
using LibraryShared.Views.Pages.MyQueries.WalletStatus;
using Prism.Ioc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace LibraryBase.Welronex.Settings
{
    public class PagesWelronexContainer
    {
       

        public static void Register(IContainerRegistry containerRegistry)
        {
            var patternComplaint = "(Page)$";
            var patternComplaintVM = "(ViewModel)$";

            // This pattern is unanchored, so Replace removes every "ViewModel" and "Page" anywhere
            // in a name. For example, "SelectProductPage" and "SelectProductPageViewModel" both
            // reduce to "SelectProduct".
            var patternSharedVM = "(ViewModel)|(Page)";

            var regexSharedVm = new Regex(patternSharedVM);

            var pagesComplaints = GetListTypesByAssembly(patternComplaint, typeof(WelronexeComplaintConsultPage).Assembly);
            var pagesComplaintsVm = GetListTypesByAssembly(patternComplaintVM, typeof(WelronexeComplaintConsultPage).Assembly);

            pagesComplaints.AddRange(GetListTypesByAssembly(patternComplaint, typeof(WelronexContainerPage).Assembly));
            pagesComplaintsVm.AddRange(GetListTypesByAssembly(patternComplaintVM, typeof(WelronexContainerPage).Assembly));

            pagesComplaints.AddRange(GetListTypesByAssembly(patternComplaint, typeof(SelectProductPage).Assembly));
            pagesComplaintsVm.AddRange(GetListTypesByAssembly(patternComplaintVM, typeof(SelectProductPage).Assembly));

            pagesComplaints.AddRange(GetListTypesByAssembly(patternComplaint, typeof(FutureOrdersPage).Assembly));
            pagesComplaintsVm.AddRange(GetListTypesByAssembly(patternComplaintVM, typeof(FutureOrdersPage).Assembly));

            pagesComplaints.AddRange(GetListTypesByAssembly(patternComplaint, typeof(WelronexHomePage).Assembly));
            pagesComplaintsVm.AddRange(GetListTypesByAssembly(patternComplaintVM, typeof(WelronexHomePage).Assembly));

            foreach (var page in pagesComplaints)
            {
                // FirstOrDefault takes the earliest match in collection order. If two view models
                // reduce to the same name, the one collected first wins.
                var vm = pagesComplaintsVm.FirstOrDefault(vm => regexSharedVm.Replace(vm.Name, "") == regexSharedVm.Replace(page.Name, ""));

                // A page without a matching view model is registered under its type name.
                if (vm != null)
                    containerRegistry.RegisterForNavigation(page, vm);
                else
                    containerRegistry.RegisterForNavigation(page, page.Name);
            }

            // This pair is registered by hand because the convention would not match it.
            // "WalletDetailPageBase" reduces to "WalletDetailBase" but the view model reduces to
            // "WelronexWalletDetail".
            containerRegistry.RegisterForNavigation(typeof(WalletDetailPageBase), typeof(WelronexWalletDetailPageViewModel), "WelronexWalletDetail");
        }

        /// <summary>
        /// Tests the simple name of every type that GetTypes returns, so any type whose name
        /// matches is included.
        /// </summary>
        private static List<Type> GetListTypesByAssembly(string patternPage, Assembly assembly)
        {
            var reAux = new Regex(patternPage);
            return assembly.GetTypes().Where(type => reAux.IsMatch(type.Name)).ToList();
        }
    }
}
