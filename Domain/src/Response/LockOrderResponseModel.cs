/*
 * Carries an order number with a lock status and its description.
 */
namespace Domain.Response
{
    public class LockOrderResponseModel
    {
        public string OrderNumber { get; set; }
        public string Status { get; set; }
        public string Description { get; set; }
    }
}
