namespace Domain.Welronexo.Models.Complaints.Response
{
    // Pairs of the AutoMapper profiles (LibraryBase.Welronex) that the app never calls: the type alone.
    public class ComplaintHistoryResponseModel { }
    public class ComplaintReasonModel { }
    public class ComplaintSubjectResponseModel { }
    public class ConfirmComplaintResponseModel { }
}
