using Xamarin.Forms;

namespace LibraryShared.Views.Pages.MyQueries
{
    /// <summary>
    /// My queries home: project picker, the tabs and the view of the selected tab.
    /// </summary>
    public partial class MyQueriesHomePageBase : ContentPage
    {
        public MyQueriesHomePageBase()
        {
            InitializeComponent();
        }
    }
}
