namespace Domain.Welronexo.Models.Response
{
    // Pares de los perfiles de AutoMapper (007) sin llamadas en la app: solo el tipo.
    public class ResponseSegmentacionModel { }
    public class ResponseAvailableDateModel { }
    public class ResponseSegmentedHoursModel { }
    public class PollModel { }
}
