namespace Infraestructure.Welronexo.DTO.Complaints.Request
{
    // Pairs of the AutoMapper profiles (007) that the app never calls: the type alone.
    public class ComplaintsHistoryRequestDTO { }
    public class ConfirmComplaintRequestDTO { }
}
