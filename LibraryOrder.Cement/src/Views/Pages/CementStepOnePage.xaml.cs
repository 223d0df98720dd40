/*
 * Code-behind for a Xamarin.Forms page whose layout comes from XAML compiled at build time.
 */
using LibraryOrder.Cement.ViewModels.Pages;
using Prism.Navigation;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LibraryOrder.Cement.Views.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CementStepOnePage : ContentPage
    {
        public CementStepOnePage()
        {
            // Builds the XAML-declared controls, which stay unset until this call returns.
            InitializeComponent();
        }
    }
}
