/*
 * Defines a Xamarin.Forms content page whose layout comes from compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LibraryOrder.Cement.Views.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CementStepThreePage : ContentPage
    {
        public CementStepThreePage()
        {
            // Builds the XAML-declared controls; without this call the page stays empty.
            InitializeComponent();
        }
    }
}
