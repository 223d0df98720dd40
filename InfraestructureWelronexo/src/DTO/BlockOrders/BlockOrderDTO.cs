namespace Infraestructure.Welronexo.DTO.BlockOrders
{
    // Pairs of the AutoMapper profiles (007) that the app never calls: the type alone.
    public class BlockOrderRequestDto { }
    public class BlockOrderResponseDto { }
    public class BlockOrderModifyRequestDto { }
    public class BlockOrderModifyResponseDto { }
}
