/*
 * Header of a promise-origin request: order date and creation hour as strings, client, ship
 * condition and delivery type.
 */
namespace Domain.Request.PromiseOrigin
{
    public class PromiseOriginHeaderModel
    {
        public string OrderDate { get; set; }
        public string CreationHour { get; set; }
        public string ClientID { get; set; }
        public string ShipConditionID { get; set; }
        public string DeliveryType { get; set; }
    }
}
