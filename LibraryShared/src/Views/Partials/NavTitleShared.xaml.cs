using Xamarin.Forms;

namespace LibraryShared.Views.Partials
{
    /// <summary>
    /// Title bar with the greeting and the selected company; tapping it goes back to the hub.
    /// </summary>
    public partial class NavTitleShared : ContentView
    {
        public NavTitleShared()
        {
            InitializeComponent();
        }
    }
}
