namespace Infraestructure.Welronexo.DTO.BlockOrders
{
    // Pairs of the AutoMapper profiles (LibraryBase.Welronex) that the app never calls: the type alone.
    public class BlockOrderRequestDto { }
    public class BlockOrderResponseDto { }
    public class BlockOrderModifyRequestDto { }
    public class BlockOrderModifyResponseDto { }
}
