using Xamarin.Forms;

namespace LibraryShared.Views.Navigation
{
    /// <summary>
    /// Hub shown after sign-in: leads to the Cement and Welronex business lines.
    /// </summary>
    public partial class TordeRaHomePage : ContentPage
    {
        public TordeRaHomePage()
        {
            InitializeComponent();
        }
    }
}
