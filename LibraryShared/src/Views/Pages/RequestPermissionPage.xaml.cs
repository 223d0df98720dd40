using Xamarin.Forms;

namespace LibraryShared.Views.Pages
{
    /// <summary>
    /// Tells the user which permission is missing and lets them request it.
    /// </summary>
    public partial class RequestPermissionPage : ContentPage
    {
        public RequestPermissionPage()
        {
            InitializeComponent();
        }
    }
}
