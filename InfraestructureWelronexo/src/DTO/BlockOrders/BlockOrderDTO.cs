namespace Infraestructure.Welronexo.DTO.BlockOrders
{
    // Pares de los perfiles de AutoMapper (007) sin llamadas en la app: solo el tipo.
    public class BlockOrderRequestDto { }
    public class BlockOrderResponseDto { }
    public class BlockOrderModifyRequestDto { }
    public class BlockOrderModifyResponseDto { }
}
