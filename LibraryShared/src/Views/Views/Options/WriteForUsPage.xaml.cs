/*
 * Code-behind for a compiled XAML content page that adds no logic of its own.
 */
using LibraryShared.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LibraryShared.Views.Views.Options {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WriteForUsPage : ContentPage {
        public WriteForUsPage() {
            // Builds the page's controls from its XAML; without this call the page stays empty.
            InitializeComponent();
        }
    }
}
