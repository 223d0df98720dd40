/*
 * A popup page built from its compiled XAML that, when it disappears, makes a stored parent page
 * visible again if one is set.
 */
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LibraryOrder.Cement.Views.Pages.MinOrder
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MinOrderPopupPage : PopupPage
    {
        #region Attributes

        /// <summary>
        /// The page to show again when this popup disappears; while it is null, nothing is
        /// restored.
        /// </summary>
        private Page _parentPage;

        #endregion

        #region Constructors

        public MinOrderPopupPage()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // The null check lets the popup close without touching any page when no parent is set.
            if (_parentPage != null)
            {
                _parentPage.IsVisible = true;
            }
        }

        #endregion
    }
}
