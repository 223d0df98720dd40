using Xamarin.Forms;

namespace LibraryShared.Views.Pages.Complaints
{
    /// <summary>
    /// Complaint history with its search filter; each business line derives its own page.
    /// </summary>
    public partial class ComplaintConsultPage : ContentPage
    {
        public ComplaintConsultPage()
        {
            InitializeComponent();
        }
    }
}
