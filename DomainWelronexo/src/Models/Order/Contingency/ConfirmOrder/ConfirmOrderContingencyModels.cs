namespace Domain.Welronexo.Models.Order.Contingency.ConfirmOrder
{
    // Pairs of the AutoMapper profiles (LibraryBase.Welronex) that the app never calls: the type alone.
    public class ConfirmOrderContingencyModel { }
    public class TakeConfirmModel { }
    public class ResponseConfirmOrderContingencyModel { }
}
