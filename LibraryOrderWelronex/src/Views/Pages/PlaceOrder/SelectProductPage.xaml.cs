using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LibraryOrder.Welronex.Views.Pages.PlaceOrder
{
    /// <summary>
    /// Root of the "Haz tu pedido" tab. The first commit holds no code for placing a welronexe
    /// order, so the page only shows its title.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectProductPage : ContentPage
    {
        public SelectProductPage()
        {
            InitializeComponent();
        }
    }
}
