/*
 * Registers pages for Prism navigation by scanning five assemblies, each located through one page
 * type it contains, for types whose names end in "Page" or "ViewModel". Each page is paired with a
 * view model whose name reduces to the same base name. A page with no such view model is
 * registered with its class name as the navigation key.
 */
using System.Collections.Generic;
using LibraryBase.Cement.Views.Pages.Navigation;
using LibraryComplement.Cement.Views.Pages.MyProfile;
using VeldaNix.Cement.Views.Pages;
using LibraryOrder.Cement.Views.Pages;
using LibraryShared.Cement.Views.Pages.Scheduling;
using Prism.Ioc;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace LibraryBase.Cement.Settings
{
    public class PagesCementContainer
    {
        public static void Register(IContainerRegistry containerRegistry)
        {
            const string patternPage = "(Page)$";
            const string patternViewModel = "(ViewModel)$";
            // Unanchored on purpose, so that every occurrence of either word is stripped. For
            // example, OrderDetailPage and OrderDetailViewModel both reduce to OrderDetail.
            const string pattern = "(ViewModel)|(Page)";

            var regex = new Regex(pattern);
            var listPage = GetListTypesByAssembly(patternPage, typeof(MyProfileHomePage).Assembly);
            var listViewModel = GetListTypesByAssembly(patternViewModel, typeof(MyProfileHomePage).Assembly);

            listPage.AddRange(GetListTypesByAssembly(patternPage, typeof(CementContainerPage).Assembly));
            listViewModel.AddRange(GetListTypesByAssembly(patternViewModel, typeof(CementContainerPage).Assembly));

            listPage.AddRange(GetListTypesByAssembly(patternPage, typeof(OrderDetailPage).Assembly));
            listViewModel.AddRange(GetListTypesByAssembly(patternViewModel, typeof(OrderDetailPage).Assembly));

            listPage.AddRange(GetListTypesByAssembly(patternPage, typeof(CementStepOnePage).Assembly));
            listViewModel.AddRange(GetListTypesByAssembly(patternViewModel, typeof(CementStepOnePage).Assembly));

            listPage.AddRange(GetListTypesByAssembly(patternPage, typeof(StepOneSchedulingPage).Assembly));
            listViewModel.AddRange(GetListTypesByAssembly(patternViewModel, typeof(StepOneSchedulingPage).Assembly));

            foreach (var page in listPage)
            {
                // FirstOrDefault takes the first view model in list order, so a later one with the
                // same base name is ignored. Because every occurrence is stripped, a name like
                // PageListPage reduces to just List.
                var viewModel = listViewModel.FirstOrDefault(vm => regex.Replace(vm.Name, "") == regex.Replace(page.Name, ""));
                if (viewModel != null)
                {
                    containerRegistry.RegisterForNavigation(page, viewModel);
                }
                else
                {
                    containerRegistry.RegisterForNavigation(page, page.Name);
                }
            }
        }

        /// <summary>
        /// With the anchored patterns used above, only the suffix counts. For example,
        /// MainPageViewModel matches "(ViewModel)$" but not "(Page)$", so it goes only into the
        /// view model list.
        /// </summary>
        private static List<System.Type> GetListTypesByAssembly(string patternPage, Assembly assembly)
        {
            var regex = new Regex(patternPage);

            return assembly.GetTypes().Where(type => regex.IsMatch(type.Name))
                .ToList();
        }
    }
}
