using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LibraryOrder.Cement.Views.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CementStepTwoPage : ContentPage
    {
    }
}
