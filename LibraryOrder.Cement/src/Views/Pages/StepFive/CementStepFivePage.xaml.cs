/*
 * Code-behind for a Xamarin.Forms page whose layout comes from build-time-compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LibraryOrder.Cement.Views.Pages.StepFive
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CementStepFivePage : ContentPage
    {
        public CementStepFivePage()
        {
            // Builds the XAML-declared controls; without this call the page stays empty.
            InitializeComponent();
        }
    }
}
