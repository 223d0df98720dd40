namespace Infraestructure.Welronexo.DTO.Complaints.Response
{
    // Pairs of the AutoMapper profiles (LibraryBase.Welronex) that the app never calls: the type alone.
    public class ComplaintHistoryResponseDTO { }
    public class ComplaintReasonDTO { }
    public class ComplaintSubjectResponseDTO { }
    public class ConfirmComplaintResponseDTO { }
}
