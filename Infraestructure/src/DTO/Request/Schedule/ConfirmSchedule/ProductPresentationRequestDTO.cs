using System;
using System.Collections.Generic;

namespace Infraestructure.DTO.Request.Schedule.ConfirmSchedule
{
    /// <summary>
    /// Product line that can hold its own combo parts through the list of the same type.
    /// </summary>
    public class ProductPresentationRequestDTO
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
        /// Recursive list, so a combo's parts can nest further. Null means no parts.
        /// </summary>
        public List<ProductPresentationRequestDTO> ComboDetails { get; set; }
        public decimal WeightScheduling { get; set; }
    }
}
