namespace Infraestructure.Welronexo.DTO.Complaints.Request
{
    // Pares de los perfiles de AutoMapper (007) sin llamadas en la app: solo el tipo.
    public class ComplaintsHistoryRequestDTO { }
    public class ConfirmComplaintRequestDTO { }
}
