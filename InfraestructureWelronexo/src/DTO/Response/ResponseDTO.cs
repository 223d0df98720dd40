namespace Infraestructure.Welronexo.DTO.Response
{
    // Pairs of the AutoMapper profiles (LibraryBase.Welronex) that the app never calls: the type alone.
    public class ResponseSegmentacionDTO { }
    public class ResponseAvailableDateDTO { }
    public class ResponseHourSegmentationDTO { }
    public class PollResponseDTO { }
}
