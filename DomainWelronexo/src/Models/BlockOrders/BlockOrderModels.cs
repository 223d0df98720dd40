namespace Domain.Welronexo.Models.BlockOrders
{
    // Pairs of the AutoMapper profiles (LibraryBase.Welronex) that the app never calls: the type alone.
    public class BlockOrderModelRequest { }
    public class BlockOrderModelResponse { }
    public class BlockOrderModifyModelRequest { }
    public class BlockOrderModifyModelResponse { }
}
