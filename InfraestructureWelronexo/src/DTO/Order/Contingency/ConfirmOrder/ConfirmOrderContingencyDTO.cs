namespace Infraestructure.Welronexo.DTO.Order.Contingency.ConfirmOrder
{
    // Pairs of the AutoMapper profiles (LibraryBase.Welronex) that the app never calls: the type alone.
    public class ConfirmOrderContingencyDTO { }
    public class TakeConfirmDTO { }
    public class ResponseConfirmOrderContingencyDTO { }
}
