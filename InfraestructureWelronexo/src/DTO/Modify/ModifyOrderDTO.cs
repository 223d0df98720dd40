namespace Infraestructure.Welronexo.DTO.Modify
{
    // Pairs of the AutoMapper profiles (LibraryBase.Welronex) that the app never calls: the type alone.
    public class ModifyOrderRequestDto { }
    public class ModifyOrderResponseDto { }
}
