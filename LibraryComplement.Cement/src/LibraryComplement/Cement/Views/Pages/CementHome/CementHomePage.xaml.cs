using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LibraryComplement.Cement.Views.Pages.CementHome
{
    /// <summary>
    /// First tab of the cement section: shortcuts to place an order, consult orders and contact us.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CementHomePage : ContentPage
    {
        public CementHomePage()
        {
            InitializeComponent();
        }
    }
}
