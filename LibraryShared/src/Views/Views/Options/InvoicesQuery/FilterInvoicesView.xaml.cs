/*
 * Xamarin.Forms content view whose layout comes from compiled XAML; the code-behind only loads
 * that markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LibraryShared.Views.Views.Options.InvoicesQuery
{

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FilterInvoicesView : ContentView
    {
        public FilterInvoicesView()
        {
            // Builds the XAML-declared controls; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
