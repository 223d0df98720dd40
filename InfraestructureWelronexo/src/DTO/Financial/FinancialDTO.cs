namespace Infraestructure.Welronexo.DTO.Financial
{
    // Pairs of the AutoMapper profiles (LibraryBase.Welronex) that the app never calls: the type alone.
    public class AdvanceRequestDTO { }
    public class AdvanceResponseDTO { }
    public class PurseRequestDTO { }
    public class PurseResponseDTO { }
}
