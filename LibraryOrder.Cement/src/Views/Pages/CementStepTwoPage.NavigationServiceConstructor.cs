/*
 * Builds the page and hands an optional Prism navigation service, possibly null, to its view
 * model.
 */
#nullable enable
using LibraryOrder.Cement.ViewModels.Content;
using Prism.Navigation;
using Xamarin.Forms;

namespace LibraryOrder.Cement.Views.Pages
{
    public partial class CementStepTwoPage : ContentPage
    {
        public CementStepTwoPage(INavigationService? navigationService = default) : base()
        {
            InitializeComponent();
            (BindingContext as CementStepTwoPageViewModel)!.NavigationServiceViewModel = navigationService;
        }
    }
}
