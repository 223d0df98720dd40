using System.Collections.Generic;

namespace Infraestructure.DTO.Request.Schedule.AvailableSchedules
{
    /// <summary>
    /// Query for free agenda slots on an order.
    /// </summary>
    public class AvailableScheduleRequestDTO
    {
        /// <summary>
        /// Numero del pedido
        /// </summary>
        public string OrderNumber { get; set; }
        /// <summary>
        /// Codigo del cliente
        /// </summary>
        public string Client { get; set; }
        /// <summary>
        /// Fecha de consulta
        /// </summary>
        public string ConsultationDate { get; set; }
        /// <summary>
        /// Condicion de servicio
        /// </summary>
        public string Incoterm { get; set; }
        /// <summary>
        /// Planta del pedido
        /// </summary>
        public string PlantCenter { get; set; }
        /// <summary>
        /// Detalle de producto
        /// </summary>
        public List<ProductAvailableDTO> DetailProductSchedulerSegments { get; set; }
    }
}
