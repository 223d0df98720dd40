/*
 * Code-behind for a page compiled from XAML, whose constructor only loads its markup.
 */
using Xamarin.Forms.Xaml;

namespace LibraryComplement.Welronex.Views.Pages.WelronexHome
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WelronexHomePage
    {
        public WelronexHomePage()
        {
            // Builds the XAML-declared controls, which must exist before the page is used.
            InitializeComponent();
        }
    }
}
