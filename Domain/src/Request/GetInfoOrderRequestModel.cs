/*
 * Holds filters for an order-information query: two date ranges kept as strings, plus Nit, order
 * number and address.
 */
namespace Domain.Request
{
    public class GetInfoOrderRequestModel
    {
        public string StartDeliveryDate { get; set; }
        public string FinalDeliveryDate { get; set; }
        public string FinishDate { get; set; }
        public string StartDate { get; set; }
        public string Nit { get; set; }
        public string OrderNumber { get; set; }
        public string Address { get; set; }

    }
}
