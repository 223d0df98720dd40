namespace Domain.Welronexo.Models.Product
{
    // Pares de los perfiles de AutoMapper (007) sin llamadas en la app: solo el tipo.
    public class ProductDataResponseModel { }
    public class ProductResponseModel { }
    public class OptionItemResponseModel { }
    public class ProductRequestModel { }
    public class ProductGenericElementResponseModel { }
    public class TypeUseResponseModel { }
    public class ProductCharacteristicsResponseModel { }
}
