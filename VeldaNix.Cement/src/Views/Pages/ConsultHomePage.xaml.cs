/*
 * Code-behind for an ahead-of-time compiled XAML page; the constructor only loads its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VeldaNix.Cement.Views.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConsultHomePage : ContentPage
    {
        public ConsultHomePage()
        {
            InitializeComponent();
        }
    }
}
