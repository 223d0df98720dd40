namespace Domain.Welronexo.Models.Order
{
    /// <summary>
    /// Filter of the order query; Date is the reference date in the "s" format.
    /// </summary>
    public class OrderFilterModel
    {
        public string JobCode { get; set; }
        public string ClientCode { get; set; }
        public string Date { get; set; }
        public int FinalRegister { get; set; }
    }
}
