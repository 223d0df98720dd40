/*
 * Page code-behind whose constructor does nothing beyond loading its XAML layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LibraryShared.Views.Views.Options
{
    public partial class WebSitePage : ContentPage
    {
        public WebSitePage()
        {
            InitializeComponent();
        }
    }
}
