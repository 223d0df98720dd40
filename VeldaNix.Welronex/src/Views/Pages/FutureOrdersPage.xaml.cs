/*
 * Page code-behind whose XAML markup is compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace VeldaNix.Welronex.Views.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FutureOrdersPage 
    {
        /// <summary>
        /// Builds the page's elements from that compiled XAML.
        /// </summary>
        public FutureOrdersPage() => InitializeComponent();
    }
}
