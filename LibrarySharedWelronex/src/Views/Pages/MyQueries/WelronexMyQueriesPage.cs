using LibraryShared.Views.Pages.MyQueries;

namespace LibraryShared.Welronex.Views.Pages.MyQueries
{
    /// <summary>
    /// Adds nothing to MyQueriesHomePageBase and acts as the welronexe page type.
    /// </summary>
    public class WelronexMyQueriesPage : MyQueriesHomePageBase
    {
        public WelronexMyQueriesPage()
        {
        }
    }
}
