namespace Infraestructure.Welronexo.DTO.Order.Contingency.ConfirmOrder
{
    // Pares de los perfiles de AutoMapper (007) sin llamadas en la app: solo el tipo.
    public class ConfirmOrderContingencyDTO { }
    public class TakeConfirmDTO { }
    public class ResponseConfirmOrderContingencyDTO { }
}
