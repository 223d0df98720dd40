namespace Infraestructure.Welronexo.DTO.Response
{
    // Pares de los perfiles de AutoMapper (007) sin llamadas en la app: solo el tipo.
    public class ResponseSegmentacionDTO { }
    public class ResponseAvailableDateDTO { }
    public class ResponseHourSegmentationDTO { }
    public class PollResponseDTO { }
}
