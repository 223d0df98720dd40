/*
 * Code-behind for a Xamarin.Forms page whose XAML layout is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VeldaNix.Welronex.Views.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrdersTodayPage : ContentPage
    {
        public OrdersTodayPage()
        {
            // Builds the XAML-defined controls, which are unavailable until this call runs.
            InitializeComponent();
        }
    }
}
