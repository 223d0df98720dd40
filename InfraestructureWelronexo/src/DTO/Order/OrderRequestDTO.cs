namespace Infraestructure.Welronexo.DTO.Order
{
    /// <summary>
    /// Filter of the order query: site, client, reference date ("s") and the most records
    /// returned.
    /// </summary>
    public class OrderRequestDTO
    {
        public string JobCode { get; set; }
        public string ClientCode { get; set; }
        public string Date { get; set; }
        public int FinalRegister { get; set; }
    }
}
