using System;

namespace Infraestructure.DTO.Request.Schedule.ConfirmSchedule
{
    /// <summary>
    /// Confirmed product line, shaped like ProductPresentationRequestDTO but without combo details.
    /// </summary>
    public class ProductConfirmRequestDTO
    {
        /// <summary>
        /// posicion
        /// </summary>
        public string Position { get; set; }
        /// <summary>
        /// Codigo del producto
        /// </summary>
        public string ProductCode { get; set; }
        /// <summary>
        /// Cantidad
        /// </summary>
        public int Quantity { get; set; }
        /// <summary>
        /// Fecha de entrega
        /// </summary>
        public DateTime DeliveryDate { get; set; }
        /// <summary>
        /// Numero del pedido
        /// </summary>
        public string Order { get; set; }
        /// <summary>
        /// Nombre del producto
        /// </summary>
        public string ProductName { get; set; }
        /// <summary>
        /// Presentacion si el producto es empaquetado
        /// </summary>
        public string Presentation { get; set; }
        /// <summary>
        /// cantidad pendiente que aún está vigente
        /// </summary>
        public int QuantityPendingCurrent { get; set; }
        /// <summary>
        /// Weight for scheduling, as decimal, while the quantities are ints.
        /// </summary>
        public decimal WeightScheduling { get; set; }
    }
}
