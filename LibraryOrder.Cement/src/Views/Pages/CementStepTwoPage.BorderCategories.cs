/*
 * Loads the page's XAML layout, then adds the view that the view model's GetConfigures returns to
 * the BorderCategories container.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LibraryOrder.Cement.ViewModels.StepTwo;

namespace LibraryOrder.Cement.Views.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CementStepTwoPage : ContentPage
    {
        public CementStepTwoPage()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so any binding context set by the XAML is already
            // present; with no such view model, nothing is added.
            if (this.BindingContext is CementStepTwoPageViewModel _bindingContext)
                BorderCategories.Children.Add(_bindingContext.GetConfigures());
        }
    }
}
