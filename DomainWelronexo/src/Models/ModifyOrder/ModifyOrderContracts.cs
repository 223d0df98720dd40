namespace Domain.Welronexo.Models.ModifyOrder
{
    // Pairs of the AutoMapper profiles (LibraryBase.Welronex) that the app never calls: the type alone.
    public class ModifyOrderRequestContract { }
    public class ModifyOrderResponseContract { }
}
