namespace Infraestructure.Welronexo.DTO.Order.Contingency
{
    // Pairs of the AutoMapper profiles (LibraryBase.Welronex) that the app never calls: the type alone.
    public class ContingencyStateResponseDTO { }
    public class ProductListContingencyDTO { }
    public class MainOrderContingencyDTO { }
    public class ProductMainContingencyDTO { }
    public class ProductContingencyDTO { }
    public class ResponsePreorderContingencyDTO { }
}
