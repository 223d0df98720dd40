namespace Domain.Welronexo.Models.BlockOrders
{
    // Pares de los perfiles de AutoMapper (007) sin llamadas en la app: solo el tipo.
    public class BlockOrderModelRequest { }
    public class BlockOrderModelResponse { }
    public class BlockOrderModifyModelRequest { }
    public class BlockOrderModifyModelResponse { }
}
