/*
 * A tabbed container whose tab changes come from two sources: the new-order and view-orders events
 * select a tab in code, and users switch tabs by hand. Code-driven switches clear a global flag,
 * so the page-change handler skips exactly one pass and then re-arms the flag. Counted passes
 * publish a per-tab event once, while static flags still allow it, and send an analytics event on
 * every pass. ShowModals clears those flags so each per-tab event can fire again.
 */
using System;
using System.Threading.Tasks;
using Constants.Base;
using LibraryComplement.Welronex.Views.Pages.WelronexHome;
using VeldaNix.Welronex.Views.Pages;
using LibraryOrder.Welronex.Views.Pages.PlaceOrder;
using LibraryShared.Classes.Constants;
using LibraryShared.Classes.Dependencies;
using LibraryShared.Welronex.Views.Pages.MyQueries;
using Prism;
using Prism.Events;
using Prism.Services;
using Prism.Unity;
using Unity;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LibraryShared.Classes.Events;

namespace LibraryBase.Welronex.Views.Pages.Navigation
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WelronexContainerPage : TabbedPage
    {
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Resolved from the Prism container when the field initializes, which happens before the
        /// constructor body runs.
        /// </summary>
        private IFirebaseDependency _firebase = PrismApplicationBase.Current.Container.GetContainer().Resolve<IFirebaseDependency>();

        public WelronexContainerPage(IEventAggregator eventAggregator)
        {
            InitializeComponent();
            _eventAggregator = eventAggregator;
            // Removing the handlers first keeps this instance from holding two subscriptions to
            // the same event.
            _eventAggregator.GetEvent<NewOrderEvent>().Unsubscribe(GoToNewOrder);
            _eventAggregator.GetEvent<ViewOrdersEvent>().Unsubscribe(GoToConsult);
            _eventAggregator.GetEvent<NewOrderEvent>().Subscribe(GoToNewOrder);
            _eventAggregator.GetEvent<ViewOrdersEvent>().Subscribe(GoToConsult);
        }

        private void GoToNewOrder()
        {
            // Lowering the flag makes the CurrentPageChanged raised by this selection skip its
            // analytics and tab events; that handler raises the flag again.
            GlobalConfig.ANALYTICS_REGISTER_NEXT_EVENT = false;
            // The event may be published off the UI thread, so the tab selection is marshalled to
            // the main thread.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                Container.SelectedItem = neworder;
            });

        }

        private void GoToConsult(string type)
        {
            GlobalConfig.ANALYTICS_REGISTER_NEXT_EVENT = false;
            MainThread.BeginInvokeOnMainThread(() =>
            {
                Container.SelectedItem = vieworders;
            });
        }

        private async void Container_CurrentPageChanged(object sender, EventArgs e)
        {
            var parent = (TabbedPage)sender;
            // The index follows the order of Children: 0 is home, 1 is placing an order, 2 is
            // order queries.
            var index = Children.IndexOf(CurrentPage);

            // A skipped pass only restores the flag, so the next change is counted.
            if (!GlobalConfig.ANALYTICS_REGISTER_NEXT_EVENT)
                GlobalConfig.ANALYTICS_REGISTER_NEXT_EVENT = true;
            else
            {
                // The rest of the handler resumes asynchronously, after the handler has returned
                // to whoever raised the event.
                await Task.Yield();

                switch (index)
                {
                    case 0:
                        // The tab is cast to NavigationPage, and the event fires only while its
                        // top page is the root type. For example, after the user pushes a detail
                        // page on the home tab, the type check fails and only analytics is sent.
                        if (
                            !WelronexeNavigationStatics.HomeModalTempDisabled &&
                            !WelronexeNavigationStatics.HomeModalShowed &&
                            (((NavigationPage)parent.CurrentPage).CurrentPage.GetType()) ==
                            typeof(WelronexHomePage))
                        {
                            _eventAggregator.GetEvent<SelectHomeWelronexeTabEvent>().Publish();
                            WelronexeNavigationStatics.HomeModalShowed = true;
                        }
                        // Sent on every counted visit to the tab, whether or not the tab event was
                        // published.
                        _firebase.SendEvent("Home Welronexo", "Home Welronexo");
                        break;
                    case 1:
                        if (
                            !WelronexeNavigationStatics.OrderModalShowed &&
                            (((NavigationPage)parent.CurrentPage).CurrentPage.GetType()) ==
                            typeof(SelectProductPage))
                        {
                            _eventAggregator.GetEvent<SelectOrderPlaceWelronexeTabEvent>().Publish();

                            WelronexeNavigationStatics.OrderModalShowed = true;
                        }
                        _firebase.SendEvent("Pedidos Welronexo", "Pedido tipo de busqueda Welronexo");
                        break;
                    case 2:
                        if (
                            !WelronexeNavigationStatics.QueryModalShowed &&
                            (((NavigationPage)parent.CurrentPage).CurrentPage.GetType()) ==
                            typeof(WelronexeConsultHomePage))
                        {
                            _eventAggregator.GetEvent<SelectOrderQueryWelronexeTabEvent>().Publish();

                            WelronexeNavigationStatics.QueryModalShowed = true;
                        }
                        _firebase.SendEvent("Consulta pedidos Welronexo", "Consulta pedidos menú Welronexo");
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Clears all four shown flags. HomeModalTempDisabled is left as it is, so it can still
        /// block the home event.
        /// </summary>
        public static void ShowModals()
        {
            WelronexeNavigationStatics.HomeModalShowed = false;
            WelronexeNavigationStatics.OrderModalShowed = false;
            WelronexeNavigationStatics.QueryModalShowed = false;
            WelronexeNavigationStatics.InvoicesModalShowed = false;
        }
    }
}
