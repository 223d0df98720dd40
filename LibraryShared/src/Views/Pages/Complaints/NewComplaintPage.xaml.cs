using LibraryShared.ViewModels.Pages.Complaints;
using Xamarin.Forms;

namespace LibraryShared.Views.Pages.Complaints
{
    /// <summary>
    /// New complaint form; each business line derives its own page. The phone and e-mail are
    /// validated when their entries lose focus.
    /// </summary>
    public partial class NewComplaintPage : ContentPage
    {
        public NewComplaintPage()
        {
            InitializeComponent();
            PhoneEntry.Unfocused += (sender, args) => (BindingContext as NewComplaintPageViewModel)?.UnfocusPhoneCommand.Execute(null);
            EmailEntry.Unfocused += (sender, args) => (BindingContext as NewComplaintPageViewModel)?.UnfocusEmailCommand.Execute(null);
        }
    }
}
