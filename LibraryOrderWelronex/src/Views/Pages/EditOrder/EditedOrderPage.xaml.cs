using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LibraryOrder.Welronex.Views.Pages.EditOrder
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditedOrderPage : ContentPage
    {
        public EditedOrderPage()
        {
            InitializeComponent();
        }
    }
}
