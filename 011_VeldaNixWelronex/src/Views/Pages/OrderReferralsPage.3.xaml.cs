using VeldaNix.Welronex.ViewModels.OrderReferralsPageViewModel;
using LibraryShared.Welronex.Xamarin;
using LibraryShared.Welronex.Xamarin.Managers.Former;
using LibraryShared.Effects;
using Xamarin.Forms.PancakeView;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Xaml;

namespace VeldaNix.Welronex.Views.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderReferralsPage : ContentPage
    {
        /// <summary>
        /// Layout comes entirely from markup; this type adds no behaviour.
        /// </summary>
        public OrderReferralsPage()
        {
 				// InitializeComponent must run first in the constructor; it builds the compiled
 				// markup, and named elements stay null until it runs.
 				this.InitializeComponent();
        }
    }
}
