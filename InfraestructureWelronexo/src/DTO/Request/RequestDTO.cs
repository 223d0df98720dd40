namespace Infraestructure.Welronexo.DTO.Request
{
    // Pairs of the AutoMapper profiles (LibraryBase.Welronex) that the app never calls: the type alone.
    public class RequestSegmentacionDTO { }
    public class RequestFutureDaysDTO { }
}
