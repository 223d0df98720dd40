using Xamarin.Forms;

namespace LibraryShared.Views.Navigation
{
    /// <summary>
    /// Top bar of the hub: greeting and selected company.
    /// </summary>
    public partial class NavbarTordeRa : ContentView
    {
        public NavbarTordeRa()
        {
            InitializeComponent();
        }
    }
}
