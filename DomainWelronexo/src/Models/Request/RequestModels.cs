namespace Domain.Welronexo.Models.Request
{
    // Pairs of the AutoMapper profiles (007) that the app never calls: the type alone.
    public class RequestSegmentacionModel { }
    public class RequestFutureDaysModel { }
}
