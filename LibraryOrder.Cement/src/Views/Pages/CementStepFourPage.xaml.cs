/*
 * Code-behind for a Xamarin.Forms content page whose XAML is compiled at build time; it holds no
 * logic beyond loading that markup.
 */
namespace LibraryOrder.Cement.Views.Pages
{
    [Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Maintainability", "CA1506:Avoid excessive class coupling", Justification = "deal with that later")]
    public partial class CementStepFourPage : Xamarin.Forms.ContentPage
    {
        #region Constructor
        public CementStepFourPage()
        {
            // Builds the controls declared in the XAML; without this call the page would show
            // nothing.
            this.InitializeComponent();
        }
        #endregion
    }
}
