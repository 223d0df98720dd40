/*
 * Identifies the order whose detail is wanted by Nit, order number and client code, with an IsApp
 * flag.
 */
namespace Domain.Request
{
    public class GetOrderDetailRequestModel
    {
        public string Nit { get; set; }
        public string OrderNumber { get; set; }
        public bool IsApp { get; set; }
        public string ClientCode { get; set; }
    }
}
