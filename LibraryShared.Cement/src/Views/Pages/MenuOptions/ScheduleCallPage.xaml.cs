/*
 * Code-behind that only loads this page's XAML, which is compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace LibraryShared.Cement.Views.Pages.MenuOptions
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ScheduleCallPage
    {
        public ScheduleCallPage()
        {
            InitializeComponent();
        }
    }
}
