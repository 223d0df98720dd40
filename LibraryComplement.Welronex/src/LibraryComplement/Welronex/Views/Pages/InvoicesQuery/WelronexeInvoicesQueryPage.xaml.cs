using LibraryShared.Views.Pages.InvoicesQuery;

namespace LibraryComplement.Welronex.Views.Pages.InvoicesQuery
{
    /// <summary>
    /// All query behaviour comes from InvoicesQueryPageBase; this page only gives the welronexe line
    /// its own type.
    /// </summary>
    class WelronexeInvoicesQueryPage : InvoicesQueryPageBase
    {
        public WelronexeInvoicesQueryPage() : base()
        {

        }
    }
}
