/*
 * Code-behind for a Xamarin.Forms page whose XAML layout is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VeldaNix.Cement.Views.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DispatchStatusPage : ContentPage
    {
        public DispatchStatusPage()
        {
            // Loads the XAML-defined controls; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
