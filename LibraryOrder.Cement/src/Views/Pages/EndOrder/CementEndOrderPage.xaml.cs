/*
 * Code-behind for a Xamarin.Forms content page whose XAML layout is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LibraryOrder.Cement.Views.Pages.EndOrder
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CementEndOrderPage : ContentPage
    {
        public CementEndOrderPage()
        {
            // Builds the controls declared in the XAML; without this call the page shows nothing.
            InitializeComponent();
        }
    }
}
