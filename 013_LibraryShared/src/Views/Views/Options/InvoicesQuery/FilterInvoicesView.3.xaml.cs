using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LibraryShared.Views.Views.Options.InvoicesQuery
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FilterInvoicesView : ContentView
    {
        /// <summary>
        /// Code-behind only; layout and filter controls come from the compiled XAML.
        /// </summary>
        public FilterInvoicesView()
        {
            // Must run first, since it builds the XAML-defined child controls.
            InitializeComponent();
        }
      }
}
