/*
 * Popup page with no logic of its own; construction loads its XAML layout.
 */
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;

namespace LibraryShared.Cement.Views.Popups.Schedulig
{
	public partial class SelectHoursPopupPage : PopupPage
	{
		public SelectHoursPopupPage ()
		{
			InitializeComponent ();
		}
	}
}
