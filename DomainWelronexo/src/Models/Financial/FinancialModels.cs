namespace Domain.Welronexo.Models.Financial
{
    // Pairs of the AutoMapper profiles (LibraryBase.Welronex) that the app never calls: the type alone.
    public class AdvanceRequestModel { }
    public class AdvanceResponseModel { }
    public class PurseRequestModel { }
    public class PurseResponseModel { }
}
