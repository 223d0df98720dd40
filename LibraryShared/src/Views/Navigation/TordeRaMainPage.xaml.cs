using Xamarin.Forms;

namespace LibraryShared.Views.Navigation
{
    /// <summary>
    /// Shell of the hub: the side menu as Master; Prism sets the Detail.
    /// </summary>
    public partial class TordeRaMainPage : MasterDetailPage
    {
        public TordeRaMainPage()
        {
            InitializeComponent();
        }
    }
}
