/*
 * Asks to lock an order, recording its transaction type, BlockBy and the originating device.
 */
namespace Domain.Request
{
    public class LockOrderRequestModel
    {
        public string OrderNumber { get; set; }
        public string TransactionType { get; set; }
        public string BlockBy { get; set; }
        public string DeviceOrigin { get; set; }
    }
}
