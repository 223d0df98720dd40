namespace Domain.Welronexo.Models.Complaints.Response
{
    // Pares de los perfiles de AutoMapper (007) sin llamadas en la app: solo el tipo.
    public class ComplaintHistoryResponseModel { }
    public class ComplaintReasonModel { }
    public class ComplaintSubjectResponseModel { }
    public class ConfirmComplaintResponseModel { }
}
