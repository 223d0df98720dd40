namespace Domain.Welronexo.Models.Order.Consult
{
    // Pairs of the AutoMapper profiles (LibraryBase.Welronex) that the app never calls: the type alone.
    public class ConsultOrderRequestModel { }
    public class ConsultOrderResponseModel { }
}
