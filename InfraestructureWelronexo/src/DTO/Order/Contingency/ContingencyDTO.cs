namespace Infraestructure.Welronexo.DTO.Order.Contingency
{
    // Pares de los perfiles de AutoMapper (007) sin llamadas en la app: solo el tipo.
    public class ContingencyStateResponseDTO { }
    public class ProductListContingencyDTO { }
    public class MainOrderContingencyDTO { }
    public class ProductMainContingencyDTO { }
    public class ProductContingencyDTO { }
    public class ResponsePreorderContingencyDTO { }
}
