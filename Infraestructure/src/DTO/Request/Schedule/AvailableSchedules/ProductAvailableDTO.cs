namespace Infraestructure.DTO.Request.Schedule.AvailableSchedules
{
    /// <summary>
    /// Product line for the slot query. Position is an int here but a string in other schedule
    /// types.
    /// </summary>
    public class ProductAvailableDTO
    {
        /// <summary>
        /// Posición del producto en el pedido
        /// </summary>
        public int Position { get; set; }
        /// <summary>
        /// Codigo producto
        /// </summary>
        public string Product { get; set; }
        /// <summary>
        /// Cantidad de producto
        /// </summary>
        public int Quantity { get; set; }
    }
}
