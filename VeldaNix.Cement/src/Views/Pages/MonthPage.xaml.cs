/*
 * Code-behind for a Xamarin.Forms page whose XAML layout is compiled at build time.
 */
using VeldaNix.Cement.ViewModels.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VeldaNix.Cement.Views.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MonthPage : ContentPage
    {
        public MonthPage()
        {
            // Builds the controls declared in the page's XAML.
            InitializeComponent();
        }
    }
}
