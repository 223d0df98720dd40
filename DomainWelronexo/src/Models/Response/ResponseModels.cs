namespace Domain.Welronexo.Models.Response
{
    // Pairs of the AutoMapper profiles (LibraryBase.Welronex) that the app never calls: the type alone.
    public class ResponseSegmentacionModel { }
    public class ResponseAvailableDateModel { }
    public class ResponseSegmentedHoursModel { }
    public class PollModel { }
}
