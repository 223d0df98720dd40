/*
 * Empty subclass of MyQueriesHomePageBase, giving that page a distinct type.
 */
using LibraryShared.Views.Pages.MyQueries;

namespace LibraryShared.Cement.Views.Pages.MyQueries
{
    public class CementMyQueriesPage : MyQueriesHomePageBase
    {
        public CementMyQueriesPage()
        {
        }
    }
}
