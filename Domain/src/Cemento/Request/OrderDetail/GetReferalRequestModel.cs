/*
 * Document number and kind of document passed to a referal lookup.
 */
namespace Domain.Cemento.Request.OrderDetail
{
    public class GetReferalRequestModel
    {
        public string DocumentNumber { get; set; }
        public string KindOfDocument { get; set; }
    }
}
