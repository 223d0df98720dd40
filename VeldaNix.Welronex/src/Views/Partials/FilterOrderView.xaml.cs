/*
 * Code-behind for a Xamarin.Forms ContentView whose layout comes from compiled XAML.
 */
using System.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VeldaNix.Welronex.Views.Partials {
    [Xamarin.Forms.Xaml.XamlCompilationAttribute(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class FilterOrderView : global::Xamarin.Forms.ContentView {
        
        public FilterOrderView() {
            // Builds the XAML-defined content; without this call the view stays empty.
            this.InitializeComponent();
        }
    }
}
