/*
 * Code-behind for a Xamarin.Forms view whose layout comes from XAML that is compiled at build
 * time.
 */
using LibraryShared.Classes.Converters;
using LibraryShared.Classes.Extensions;
using LibraryShared.Resources.Messages;
using Prism.Navigation.Xaml;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VeldaNix.Welronex.Views.Partials {
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class CardOrderNumberView : ContentView {
		public CardOrderNumberView () {
			// Creates the elements declared in the XAML markup.
			InitializeComponent ();
		}
	}
}
