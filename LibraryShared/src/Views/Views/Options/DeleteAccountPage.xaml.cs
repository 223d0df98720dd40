/*
 * Page code-behind; its constructor loads the XAML markup and adds nothing else.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LibraryShared.Views.Views.Options
{
    public partial class DeleteAccountPage : ContentPage
    {
        public DeleteAccountPage()
        {
            InitializeComponent();
        }
    }
}
