using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LibraryOrder.Cement.Views.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CementStepTwoPage : ContentPage
    {
        public CementStepTwoPage()
        {
            // Builds the XAML layout; named elements stay null until this runs.
            InitializeComponent();
            // The combo rows of each product card are the row built by LoadDataTemplate (CementStepTwoPage.ComboItemTemplate.cs).
            Resources.Add("ComboItemTemplate", new DataTemplate(LoadDataTemplate));
        }
    }
}
