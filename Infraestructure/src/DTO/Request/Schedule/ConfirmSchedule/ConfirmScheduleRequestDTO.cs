using System.Collections.Generic;

namespace Infraestructure.DTO.Request.Schedule.ConfirmSchedule
{
    /// <summary>
    /// Envio al validar que no hayan cambios en el pedido y confirmar agenda
    /// </summary>
    public class ConfirmScheduleRequestDTO
    {
        /// <summary>
        /// Identificador del rango horario de la agenda
        /// </summary>
        public string IdBooking { get; set; }
        /// <summary>
        /// Cedula del conductor
        /// </summary>
        public string Driver { get; set; }
        public string Trailer { get; set; }
        /// <summary>
        /// Nombre del conductor(nombre+apellido)
        /// </summary>
        public string DriverName { get; set; }
        /// <summary>
        /// Placa del vehiculo
        /// </summary>
        public string Plate { get; set; }
        /// <summary>
        /// Nombre cliente
        /// </summary>
        public string ClientName { get; set; }
        /// <summary>
        /// Codigo del destinatario de la mercancia ShipTo
        /// </summary>
        public string ShipToCode { get; set; }
        /// <summary>
        /// Codigo del solicitante de la mercancia SoldTo
        /// </summary>
        public string SoldToCode { get; set; }
        /// <summary>
        /// Codigo de la regional
        /// </summary>
        public string CodRegional { get; set; }
        /// <summary>
        /// Fecha de entrega
        /// </summary>
        public string DeliveryDate { get; set; }
        /// <summary>
        /// Hora de entrega
        /// </summary>
        public string Hour { get; set; }
        /// <summary>
        /// Correo electronico de usuario que creo el pedido
        /// </summary>
        public string Email { get; set; }
        /// <summary>
        /// NIT del usuario logueado
        /// </summary>
        public string Nit { get; set; }
        /// <summary>
        /// nombre de la planta
        /// </summary>
        public string PlantName { get; set; }
        /// <summary>
        /// Listado de los productos del pedido
        /// </summary>
        public List<ProductPresentationRequestDTO> Products { get; set; }
        /// <summary>
        /// A second product list apart from Products. Both are sent in the payload.
        /// </summary>
        public List<ProductPresentationRequestDTO> ProductsPresentation { get; set; }
        /// <summary>
        /// Order total in tons, as decimal.
        /// </summary>
        public decimal TotalOrderTons { get; set; }
    }
}
