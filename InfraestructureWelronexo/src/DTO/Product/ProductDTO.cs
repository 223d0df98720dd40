namespace Infraestructure.Welronexo.DTO.Product
{
    // Pairs of the AutoMapper profiles (LibraryBase.Welronex) that the app never calls: the type alone.
    public class ProductDataResponseDTO { }
    public class ProductResponseDTO { }
    public class OptionItemResponseDTO { }
    public class ProductRequestDTO { }
    public class ProductGenericElementResponseDTO { }
    public class TypeUseResponseDTO { }
    public class ProductCharacteristicsResponseDTO { }
}
