using Xamarin.Forms;

namespace LibraryShared.Views.CustomVIews
{
    /// <summary>
    /// Score from 0 to 10 and comments; the host sets a CustomRatingContentViewModel as
    /// BindingContext.
    /// </summary>
    public partial class CustomRatingContentView : ContentView
    {
        public CustomRatingContentView()
        {
            InitializeComponent();
        }
    }
}
