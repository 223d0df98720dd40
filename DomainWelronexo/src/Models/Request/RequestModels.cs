namespace Domain.Welronexo.Models.Request
{
    // Pairs of the AutoMapper profiles (LibraryBase.Welronex) that the app never calls: the type alone.
    public class RequestSegmentacionModel { }
    public class RequestFutureDaysModel { }
}
