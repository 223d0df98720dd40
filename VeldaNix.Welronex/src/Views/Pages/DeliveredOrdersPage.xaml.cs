/*
 * Code-behind that builds this page by loading its compiled XAML layout.
 */
using Xamarin.Forms.Xaml;

namespace VeldaNix.Welronex.Views.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DeliveredOrdersPage
    {
        public DeliveredOrdersPage() => InitializeComponent();
    }
}
