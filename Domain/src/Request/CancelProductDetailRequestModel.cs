/*
 * One product line of a cancel request, keyed by product code and position, with its own reject
 * reason and cancel flag.
 */
namespace Domain.Request
{
    public class CancelProductDetailRequestModel
    {
        public string CodeProduct { get; set; }
        public int Position { get; set; }
        public string ReasonReject { get; set; }
        public string DeliveryDate { get; set; }
        public string ProductHash { get; set; }
        public bool IsCancel { get; set; }
    }
}
