using System.Collections.Generic;

namespace Common.Cemento.Enum
{
    /// <summary>
    /// Shipping condition of an order. Code is the service's ship condition code, Name the text
    /// the service and the screens use, CodeDescription the incoterm sent with the order.
    /// </summary>
    public class DeliveryType
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string CodeDescription { get; set; }
        public string CompanyCode { get; set; }

        /// <summary>
        /// Two delivery types are the same when their codes are, so a copy of RETIRA equals RETIRA.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is DeliveryType other && other.Code == Code;
        }

        public override int GetHashCode()
        {
            return Code?.GetHashCode() ?? 0;
        }
    }

    public static class DeliveryTypeEnum
    {
        /// <summary>
        /// The client picks the order up at the plant.
        /// </summary>
        public static DeliveryType RETIRA = new DeliveryType
        {
            Code = "02",
            Name = "RETIRA",
            CodeDescription = "RET",
            CompanyCode = "1000"
        };

        /// <summary>
        /// The order is delivered at the client's site.
        /// </summary>
        public static DeliveryType ENTREGA = new DeliveryType
        {
            Code = "01",
            Name = "ENTREGA",
            CodeDescription = "ENT",
            CompanyCode = "1000"
        };

        public static IEnumerable<DeliveryType> GetDeliveryTypes()
        {
            return new List<DeliveryType> { ENTREGA, RETIRA };
        }
    }
}
