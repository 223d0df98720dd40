/*
 * Code-behind for a Xamarin.Forms content page whose XAML is compiled at build time and loaded on
 * construction.
 */
using Prism.Common;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VeldaNix.Welronex.Views.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderReferralsPage : ContentPage
    {
        public OrderReferralsPage()
        {
            // Generated from the XAML; builds the page's controls, so removing it leaves the page
            // empty.
            InitializeComponent();
        }
    }
}
