namespace Domain.Welronexo.Models.Order
{
    /// <summary>
    /// Filtro de la consulta de pedidos; Date es la fecha de referencia en formato "s".
    /// </summary>
    public class OrderFilterModel
    {
        public string JobCode { get; set; }
        public string ClientCode { get; set; }
        public string Date { get; set; }
        public int FinalRegister { get; set; }
    }
}
