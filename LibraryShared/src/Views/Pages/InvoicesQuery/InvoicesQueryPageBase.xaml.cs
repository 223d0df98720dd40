using Xamarin.Forms;

namespace LibraryShared.Views.Pages.InvoicesQuery
{
    /// <summary>
    /// Invoice query: filter card, invoice list with PDF and payment, and paging; each business
    /// line derives its own page.
    /// </summary>
    public partial class InvoicesQueryPageBase : ContentPage
    {
        public InvoicesQueryPageBase()
        {
            InitializeComponent();
        }
    }
}
