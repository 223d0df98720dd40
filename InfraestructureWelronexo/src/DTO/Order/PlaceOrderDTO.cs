namespace Infraestructure.Welronexo.DTO.Order
{
    // Pairs of the AutoMapper profiles (LibraryBase.Welronex) that the app never calls: the type alone.
    public class PourMethodResponseDTO { }
    public class ConsultOrderRequestDto { }
    public class ConsultOrderResponseDTO { }
    public class StoreOrderDTO { }
    public class StoreOrderModifyRequestDto { }
    public class StoreOrderModifyResponseDto { }
    public class ProductsAlgarRequestDTO { }
    public class ProductsAlgarResponseDTO { }
    public class PurchaseOrderRequestDTO { }
    public class PurchaseOrderResponseDTO { }
    public class PurchaseOrderProductDTO { }
    public class AvailableOrdersDTO { }
    public class BaseConfirmOrderDTO { }
    public class ConfirmOrderDTO { }
    public class SelectOrderOptionDTO { }
    public class ConfirmResponseDTO { }
    public class ConfirmModifyRequestDto { }
    public class ConfirmModifyResponseDto { }
    public class SameOrderDTO { }
    public class WebOrderDTO { }
    public class AlternativasMessageDTO { }
    public class OptionGroupDTO { }
    public class OptionDTO { }
    public class LoadDTO { }
}
