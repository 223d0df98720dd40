namespace Domain.Welronexo.Models.Order.Consult
{
    // Pairs of the AutoMapper profiles (007) that the app never calls: the type alone.
    public class ConsultOrderRequestModel { }
    public class ConsultOrderResponseModel { }
}
