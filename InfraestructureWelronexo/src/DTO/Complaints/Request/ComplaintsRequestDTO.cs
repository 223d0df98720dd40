namespace Infraestructure.Welronexo.DTO.Complaints.Request
{
    // Pairs of the AutoMapper profiles (LibraryBase.Welronex) that the app never calls: the type alone.
    public class ComplaintsHistoryRequestDTO { }
    public class ConfirmComplaintRequestDTO { }
}
