// Stand-in for Prism.Forms 7.2: page helpers. GetCurrentPage follows the top modal page (else the given page), then
// MasterDetailPage detail, NavigationPage current page and TabbedPage current tab; popups are not considered.
using System;
using System.Linq;
using Xamarin.Forms;

namespace Prism.Common
{
    public static class PageUtilities
    {
        public static Page GetCurrentPage(Page mainPage) => Leaf(mainPage.Navigation.ModalStack.LastOrDefault() ?? mainPage);

        internal static Page Leaf(Page page)
        {
            while (Inner(page) is Page inner)
                page = inner;
            return page;
        }

        internal static Page Inner(Page page) => page switch
        {
            FlyoutPage master => master.Detail,
            NavigationPage navigation => navigation.CurrentPage,
            TabbedPage tabs => tabs.CurrentPage,
            _ => null,
        };

        /// <summary>Calls <paramref name="action"/> on the page and on its view model, each that implements T.</summary>
        internal static void Invoke<T>(Page page, Action<T> action) where T : class
        {
            if (page is T view)
                action(view);
            if (page?.BindingContext is T viewModel && !ReferenceEquals(viewModel, page))
                action(viewModel);
        }
    }
}
