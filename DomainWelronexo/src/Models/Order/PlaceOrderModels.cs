namespace Domain.Welronexo.Models.Order
{
    // Pairs of the AutoMapper profiles (LibraryBase.Welronex) that the app never calls: the type alone.
    public class PourMethodModel { }
    public class StoreOrderModel { }
    public class StoreOrderModifyRequestModel { }
    public class StoreOrderModifyResponseModel { }
    public class ProductsAlgarRequestModel { }
    public class ProductsAlgarResponseModel { }
    public class PurchaseOrderRequestModel { }
    public class PurchaseOrderResponseModel { }
    public class PurchaseOrderProductModel { }
    public class AvailableOrdersModel { }
    public class BaseConfirmOrderModel { }
    public class ConfirmOrderModel { }
    public class SelectOrderOptionModel { }
    public class ConfirmResponseModel { }
    public class ConfirmModifyRequestModel { }
    public class ConfirmModifyResponseModel { }
    public class SameOrderModel { }
    public class WebOrderModel { }
    public class AlternativasMessageModel { }
}
