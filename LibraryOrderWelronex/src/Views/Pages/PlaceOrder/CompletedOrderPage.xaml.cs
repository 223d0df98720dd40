using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LibraryOrder.Welronex.Views.Pages.PlaceOrder
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CompletedOrderPage : ContentPage
    {
        public CompletedOrderPage()
        {
            InitializeComponent();
        }
    }
}
