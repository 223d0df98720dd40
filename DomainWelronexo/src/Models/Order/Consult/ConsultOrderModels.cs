namespace Domain.Welronexo.Models.Order.Consult
{
    // Pares de los perfiles de AutoMapper (007) sin llamadas en la app: solo el tipo.
    public class ConsultOrderRequestModel { }
    public class ConsultOrderResponseModel { }
}
