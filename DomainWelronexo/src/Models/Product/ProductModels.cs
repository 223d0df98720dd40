namespace Domain.Welronexo.Models.Product
{
    // Pairs of the AutoMapper profiles (LibraryBase.Welronex) that the app never calls: the type alone.
    public class ProductDataResponseModel { }
    public class ProductResponseModel { }
    public class OptionItemResponseModel { }
    public class ProductRequestModel { }
    public class ProductGenericElementResponseModel { }
    public class TypeUseResponseModel { }
    public class ProductCharacteristicsResponseModel { }
}
