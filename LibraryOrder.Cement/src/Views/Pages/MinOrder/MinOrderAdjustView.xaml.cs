/*
 * Content view whose layout comes entirely from its build-compiled XAML; the code-behind only
 * loads that layout.
 */
using LibraryShared.Cement.Views.Partials.Cards;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LibraryOrder.Cement.Views.Pages.MinOrder
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MinOrderAdjustView : ContentView
    {
        public MinOrderAdjustView() 
        {
            // Builds the XAML-defined children; without this call the view renders empty.
            InitializeComponent();
        }
    }
}
