/*
 * Code-behind for a view whose content is defined in XAML, compiled at build time.
 */
using System.CodeDom.Compiler;
using Xamarin.Forms.Xaml;

namespace LibraryShared.Views.Partials.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProgressBar : Xamarin.Forms.ContentView
    {
        public ProgressBar()
        {
            // Loads the XAML-defined children, so named elements can only be used after this call.
            InitializeComponent();
        }
    }
}
