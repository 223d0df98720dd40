/*
 * Popup page code-behind, built on Rg.Plugins.Popup, whose constructor only loads its compiled
 * XAML.
 */
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;

namespace LibraryShared.Cement.Views.Popups
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SelectProjectPopupPage : PopupPage
	{
		public SelectProjectPopupPage()
		{
			InitializeComponent();
		}
	}
}
