namespace Common.Cemento.Enum
{
    /// <summary>
    /// Presentation types of cement; Name is the upper-case presentation type (tipo).
    /// </summary>
    public class ProductType
    {
        public string Name { get; set; }
    }

    public static class ProductTypeEnum
    {
        public static ProductType SACOS = new ProductType { Name = "SACOS" };
        public static ProductType GRANEL = new ProductType { Name = "GRANEL" };
    }
}
