/*
 * Cement-specific invoices query page that adds nothing to the shared base page.
 */
namespace LibraryComplement.Cement.Views.Pages.InvoicesQuery
{
    class CementInvoicesQueryPage : LibraryShared.Views.Pages.InvoicesQuery.InvoicesQueryPageBase
    {
        public CementInvoicesQueryPage(): base()
        {

        }
    }
}
