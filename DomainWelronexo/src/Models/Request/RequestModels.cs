namespace Domain.Welronexo.Models.Request
{
    // Pares de los perfiles de AutoMapper (007) sin llamadas en la app: solo el tipo.
    public class RequestSegmentacionModel { }
    public class RequestFutureDaysModel { }
}
