/*
 * Code-behind for a Xamarin.Forms page whose layout comes from XAML compiled at build time; it
 * only loads that markup.
 */
using LibraryShared.Views.Partials.Buttons;
using VeldaNix.Cement.Views.Partials;
using LibraryShared.Views.Partials.Entries;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LibraryShared.Resources.Messages;

namespace VeldaNix.Cement.Views.Pages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class OrderNumberPage : ContentPage
	{
		public OrderNumberPage()
		{
            // Creates the controls declared in the XAML, so named elements are null until this
            // call returns.
            InitializeComponent();
        }		
	}
}
