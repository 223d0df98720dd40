/*
 * Code-behind for a partial page class; the constructor just loads its compiled XAML.
 */
using Xamarin.Forms.Xaml;

namespace LibraryShared.Cement.Views.Pages.Scheduling
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StepTwoSchedulingPage
    {
        public StepTwoSchedulingPage()
        {
            InitializeComponent();
        }
    }
}
