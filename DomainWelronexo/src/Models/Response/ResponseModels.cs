namespace Domain.Welronexo.Models.Response
{
    // Pairs of the AutoMapper profiles (007) that the app never calls: the type alone.
    public class ResponseSegmentacionModel { }
    public class ResponseAvailableDateModel { }
    public class ResponseSegmentedHoursModel { }
    public class PollModel { }
}
