namespace Domain.Welronexo.Models.Complaints.Request
{
    // Pairs of the AutoMapper profiles (LibraryBase.Welronex) that the app never calls: the type alone.
    public class ComplaintsHistoryRequestModel { }
    public class ConfirmComplaintRequestModel { }
}
