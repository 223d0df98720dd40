namespace Domain.Welronexo.Models.Complaints.Response
{
    // Pairs of the AutoMapper profiles (007) that the app never calls: the type alone.
    public class ComplaintHistoryResponseModel { }
    public class ComplaintReasonModel { }
    public class ComplaintSubjectResponseModel { }
    public class ConfirmComplaintResponseModel { }
}
