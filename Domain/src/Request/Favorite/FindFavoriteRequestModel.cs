/*
 * Search fields for a favorite order: nit, client code and order number.
 */
namespace Domain.Request.Favorite
{
    public class FindFavoriteRequestModel
    {
        public string Nit { get; set; }
        public string ClientCode { get; set; }
        public string OrderNumber { get; set; }
    }
}
