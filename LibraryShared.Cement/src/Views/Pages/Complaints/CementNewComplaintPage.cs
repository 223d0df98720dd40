/*
 * Empty NewComplaintPage subclass whose type name the consult view model navigates to.
 */
using LibraryShared.Views.Pages.Complaints;
using Xamarin.Forms;

namespace LibraryShared.Cement.Views.Pages.Complaints
{
    public class CementNewComplaintPage : NewComplaintPage
    {
        public CementNewComplaintPage()
        {

        }
    }
}
