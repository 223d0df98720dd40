/*
 * Summarizes an order: number, creation date as text, total value and an optional status.
 */
namespace Domain.Response
{
    public class InfoOrderResponseModel
    {
        public string OrderNumber { get; set; }
        public string DateCreation { get; set; }
        public double ValueTotal { get; set; }
        public int? Status { get; set; }
    }
}
