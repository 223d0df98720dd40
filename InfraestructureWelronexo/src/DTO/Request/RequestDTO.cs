namespace Infraestructure.Welronexo.DTO.Request
{
    // Pares de los perfiles de AutoMapper (007) sin llamadas en la app: solo el tipo.
    public class RequestSegmentacionDTO { }
    public class RequestFutureDaysDTO { }
}
