namespace Infraestructure.Welronexo.DTO.Order
{
    /// <summary>
    /// Filtro de la consulta de pedidos: obra, cliente, fecha de referencia ("s") y máximo de
    /// registros.
    /// </summary>
    public class OrderRequestDTO
    {
        public string JobCode { get; set; }
        public string ClientCode { get; set; }
        public string Date { get; set; }
        public int FinalRegister { get; set; }
    }
}
