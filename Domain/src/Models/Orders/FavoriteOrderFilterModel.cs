/*
 * Filter fields for finding favorite orders: nit, client code and order number.
 */
namespace Domain.Models.Orders
{
    public class FavoriteOrderFilterModel
    {
        public string Nit { get; set; }
        public string ClientCode { get; set; }
        public string OrderNumber { get; set; }
    }
}
