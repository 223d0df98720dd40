/*
 * A tabbed container for the cement sections. Each time the selected tab changes, it checks
 * whether that tab's navigation stack is showing its starting page. If so, it publishes a Prism
 * event for the first three tabs, at most once until ShowModals runs. The static flags in
 * CementNavigationStatics record what has already been shown. It also logs the tab selection to
 * Firebase and, for every tab except the first, to App Center.
 */
using LibraryComplement.Cement.Views.Pages.CementHome;
using VeldaNix.Cement.Views.Pages;
using LibraryOrder.Cement.Views.Pages;
using LibraryShared.Classes.Constants;
using System;
using System.ComponentModel;
using Unity;
using Prism.Unity;
using LibraryShared.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Threading.Tasks;
using LibraryShared.Classes;
using LibraryShared.Classes.Dependencies;
using LibraryShared.Classes.Events;
using Common.Shared.Classes.Resources;
using Common.Shared.Classes.Helpers;
using Prism;
using Prism.Events;
using Prism.Ioc;
using Prism.Navigation;

namespace LibraryBase.Cement.Views.Pages.Navigation
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CementContainerPage : TabbedPage
    {
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// This is resolved from the Prism application container when the field initializes. The
        /// application and an IFirebaseDependency registration must exist before the page is
        /// constructed.
        /// </summary>
        private readonly IFirebaseDependency _firebase = Prism.PrismApplicationBase.Current.Container.GetContainer().Resolve<IFirebaseDependency>();

        public CementContainerPage(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
            InitializeComponent();
        }


        private async void Container_CurrentPageChanged(object sender, EventArgs e)
        {
            var parent = (TabbedPage)sender;
            // The index follows the order of Children. If CurrentPage is not found, the index is
            // -1, no case matches, and nothing is logged.
            var index = Children.IndexOf(CurrentPage);
            // The index is captured before the yield, but parent.CurrentPage is read after the
            // handler resumes.
            await Task.Yield();
            switch (index)
            {
                case 0:
                    // Tabs 0 to 2 must each be a NavigationPage, or this cast throws. The event
                    // fires only when the tab's top page is CementHomePage, the home modal is not
                    // temporarily disabled, and it has not already been shown.
                    if (!CementNavigationStatics.HomeModalTempDisabled &&
                        !CementNavigationStatics.HomeModalShowed &&
                        (((NavigationPage)parent.CurrentPage).CurrentPage).GetType() == typeof(CementHomePage))
                    {
                        _eventAggregator.GetEvent<SelectHomeCementTabEvent>().Publish();
                        // Setting the flag after publishing makes later visits skip the event
                        // until ShowModals clears it.
                        CementNavigationStatics.HomeModalShowed = true;
                    }
                    // This Firebase event is sent on every selection of this tab, whether or not
                    // the modal event fired.
                    _firebase.SendEvent("Home Cemento", "Home Cemento");
                    break;
                case 1:
                    if (!CementNavigationStatics.OrderModalShowed &&
                        (((NavigationPage) parent.CurrentPage).CurrentPage).GetType() == typeof(CementStepOnePage))
                    {
                        _eventAggregator.GetEvent<SelectOrderPlaceCementTabEvent>().Publish();
                        CementNavigationStatics.OrderModalShowed = true;
                    }
                    _firebase.SendEvent("Pedidos Cemento", "Selección proyecto Pedido Cemento");
                    AppCenterAnalyticsHelper.RegisterEvent(TypeEvent.Pages, AppCenterLogMessage.AddOrderSelectEvent);

                    break;
                case 2:
                    if (!CementNavigationStatics.QueryModalShowed &&
                        (((NavigationPage)parent.CurrentPage).CurrentPage).GetType() == typeof(ConsultHomePage))
                    {
                        _eventAggregator.GetEvent<SelectOrderQueryCementTabEvent>().Publish();
                        CementNavigationStatics.QueryModalShowed = true;
                    }
                    _firebase.SendEvent("Consulta pedidos Cemento", "Consulta pedidos menú Cemento");
                    AppCenterAnalyticsHelper.RegisterEvent(TypeEvent.Pages, AppCenterLogMessage.ConsultOrderSelectEvent);
                    break;
                // The last tab only logs analytics. It has no modal event or flag.
                case 3:
                    _firebase.SendEvent("Pagos Cemento", "Perfil Cemento");
                    AppCenterAnalyticsHelper.RegisterEvent(TypeEvent.Pages, AppCenterLogMessage.ProfileSelectEvent);
                    break;
            }
        }

        /// <summary>
        /// This clears the four "showed" flags so the tab events can fire again.
        /// HomeModalTempDisabled is not reset here.
        /// </summary>
        public static void ShowModals()
        {
            CementNavigationStatics.HomeModalShowed = false;
            CementNavigationStatics.OrderModalShowed = false;
            CementNavigationStatics.QueryModalShowed = false;
            CementNavigationStatics.InvoicesModalShowed = false;
        }
    }
}
