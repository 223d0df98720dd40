using Xamarin.Forms;

namespace LibraryShared.Views.Navigation
{
    /// <summary>
    /// Side menu of the hub and of both business lines; its view model is MasterPageViewModel.
    /// </summary>
    public partial class MasterPage : ContentPage
    {
        public MasterPage()
        {
            InitializeComponent();
        }
    }
}
