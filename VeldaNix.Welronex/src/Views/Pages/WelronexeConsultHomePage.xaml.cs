/*
 * Code-behind for a Xamarin.Forms page whose layout comes from XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VeldaNix.Welronex.Views.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WelronexeConsultHomePage : ContentPage
    {
        public WelronexeConsultHomePage()
        {
            // Builds the XAML-defined elements; they don't exist before this call.
            InitializeComponent();
        }
    }
}
