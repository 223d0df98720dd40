using System;

namespace Infraestructure.DTO.Request.Schedule.BlockSelectedHour
{
    /// <summary>
    /// Product line for the hour check.
    /// </summary>
    public class ProductCheckHourDTO
    {
        /// <summary>
        /// Posición del producto en el pedido
        /// </summary>
        public string Position { get; set; }
        /// <summary>
        /// Codigo del producto
        /// </summary>
        public string ProductCode { get; set; }
        /// <summary>
        /// Cantidad del producto en metros
        /// </summary>
        public int Quantity { get; set; }
        /// <summary>
        /// Fecha de entrega
        /// </summary>
        public DateTime DeliveryDate { get; set; }
        /// <summary>
        /// Numero del pedido
        /// </summary>
        public string OrderNumber { get; set; }
    }
}
