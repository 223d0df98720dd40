namespace Domain.Welronexo.Models.Order.Contingency
{
    // Pairs of the AutoMapper profiles (LibraryBase.Welronex) that the app never calls: the type alone.
    public class ContingencyStateResponseModel { }
    public class ProductListContingencyModel { }
    public class MainOrderContingencyModel { }
    public class ProductMainContingencyModel { }
    public class ProductContingencyModel { }
    public class ResponsePreorderContingencyModel { }
}
