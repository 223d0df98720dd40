/*
 * Code-behind for a page whose XAML is compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace VeldaNix.Cement.Views.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TodayPage
    {
        /// <summary>
        /// InitializeComponent builds the page's visual tree from that XAML.
        /// </summary>
        public TodayPage() => InitializeComponent();
    }
}
