/*
 * Empty subclass of ComplaintConsultPage, giving the base page a distinct type.
 */
using Xamarin.Forms;
using LibraryShared.Views.Pages.Complaints;

namespace LibraryShared.Cement.Views.Pages.Complaints
{
    public class CementComplaintConsultPage : ComplaintConsultPage
    {
        public CementComplaintConsultPage()
        {
        }
    }
}
