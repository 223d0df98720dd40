using LibraryShared.Views.Pages.Complaints;

namespace LibraryShared.Welronex.Views.Pages.Complaints
{
    /// <summary>
    /// Adds nothing to ComplaintConsultPage and acts as the welronexe page type.
    /// </summary>
    public class WelronexeComplaintConsultPage : ComplaintConsultPage
    {
        public WelronexeComplaintConsultPage()
        {
        }
    }
}
