namespace Domain.Welronexo.Models.Order.Contingency.ConfirmOrder
{
    // Pares de los perfiles de AutoMapper (007) sin llamadas en la app: solo el tipo.
    public class ConfirmOrderContingencyModel { }
    public class TakeConfirmModel { }
    public class ResponseConfirmOrderContingencyModel { }
}
