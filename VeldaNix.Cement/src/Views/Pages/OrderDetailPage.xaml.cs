/*
 * Code-behind for a compiled-XAML page that adds no logic of its own and only builds the view
 * declared in its markup.
 */
using VeldaNix.Cement.ViewModels.Pages;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Xaml;

namespace VeldaNix.Cement.Views.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderDetailPage : ContentPage
    {
        #region Fields
        #endregion

        #region Constructors
        public OrderDetailPage()
        {
            // Builds the markup's element tree, so named elements stay null until this runs.
            InitializeComponent();
        }

        #endregion Constructors
    }
}
