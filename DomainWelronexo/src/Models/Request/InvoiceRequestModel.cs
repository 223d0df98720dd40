namespace Domain.Welronexo.Models.Request
{
    /// <summary>
    /// Invoice filter; dates go as dd/MM/yyyy.
    /// </summary>
    public class InvoiceRequestModel
    {
        public string Nit { get; set; }
        public string CustomerCode { get; set; }
        public string JobCode { get; set; }
        public string EmisionFromDate { get; set; }
        public string EmisionUntilDate { get; set; }
        public string ExpirationFromDate { get; set; }
        public string ExpirationUntilDate { get; set; }
        public string BillNumber { get; set; }
    }
}
