namespace Infraestructure.Welronexo.DTO.Complaints.Response
{
    // Pares de los perfiles de AutoMapper (007) sin llamadas en la app: solo el tipo.
    public class ComplaintHistoryResponseDTO { }
    public class ComplaintReasonDTO { }
    public class ComplaintSubjectResponseDTO { }
    public class ConfirmComplaintResponseDTO { }
}
