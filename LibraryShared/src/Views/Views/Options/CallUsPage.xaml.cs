/*
 * Page code-behind whose content comes entirely from its XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LibraryShared.Views.Views.Options
{
    public partial class CallUsPage : ContentPage
    {
        public CallUsPage()
        {
            InitializeComponent();
        }
    }
}
