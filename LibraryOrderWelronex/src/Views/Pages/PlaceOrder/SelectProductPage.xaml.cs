using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LibraryOrder.Welronex.Views.Pages.PlaceOrder
{
    /// <summary>
    /// Root of the "Haz tu pedido" tab. No code places a welronexe order yet, so the page only
    /// shows its title.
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
