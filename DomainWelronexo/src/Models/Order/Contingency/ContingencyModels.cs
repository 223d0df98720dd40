namespace Domain.Welronexo.Models.Order.Contingency
{
    // Pares de los perfiles de AutoMapper (007) sin llamadas en la app: solo el tipo.
    public class ContingencyStateResponseModel { }
    public class ProductListContingencyModel { }
    public class MainOrderContingencyModel { }
    public class ProductMainContingencyModel { }
    public class ProductContingencyModel { }
    public class ResponsePreorderContingencyModel { }
}
