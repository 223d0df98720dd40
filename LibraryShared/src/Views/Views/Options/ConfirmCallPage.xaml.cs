/*
 * Page whose constructor only loads the layout declared in its XAML file.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LibraryShared.Views.Views.Options
{
    public partial class ConfirmCallPage : ContentPage
    {
        public ConfirmCallPage()
        {
            InitializeComponent();
        }
    }
}
