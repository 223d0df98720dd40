namespace Infraestructure.Welronexo.DTO.Product
{
    // Pares de los perfiles de AutoMapper (007) sin llamadas en la app: solo el tipo.
    public class ProductDataResponseDTO { }
    public class ProductResponseDTO { }
    public class OptionItemResponseDTO { }
    public class ProductRequestDTO { }
    public class ProductGenericElementResponseDTO { }
    public class TypeUseResponseDTO { }
    public class ProductCharacteristicsResponseDTO { }
}
