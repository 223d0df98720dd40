using System;
using System.Collections.Generic;

namespace Infraestructure.DTO.Request.Schedule.BlockSelectedHour
{
    /// <summary>
    /// Checks and blocks a selected hour in the delivery agenda.
    /// </summary>
    public class CheckHourSchedulingRequestDTO
    {
        /// <summary>
        /// Id dirección de entrega de la can mercancias SAP
        /// </summary>
        public string AddressCode { get; set; }
        /// <summary>
        /// Client, incoterm and plant center pick out the agenda to check.
        /// </summary>
        public string Client { get; set; }
        public string Incoterm { get; set; }
        public string PlantCenter { get; set; }
        /// <summary>
        /// Tipo: robot, caseta ENUM
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// Tipo de descarga ENUM
        /// </summary>
        public string UnloadType { get; set; }
        /// <summary>
        /// Fecha inicio 
        /// </summary>
        public DateTime DateFrom { get; set; }
        /// <summary>
        /// Fecha fin 
        /// </summary>
        public DateTime DateTo { get; set; }
        /// <summary>
        /// Campo adicional no obligatorio de dock
        /// </summary>
        public string Dock { get; set; }
        /// <summary>
        /// Identificador del rango horario de la agenda
        /// </summary>
        public string IdBooking { get; set; }
        /// <summary>
        /// Lstado de los productos del pedido
        /// </summary>
        public List<ProductCheckHourDTO> Products { get; set; }
    }
}
