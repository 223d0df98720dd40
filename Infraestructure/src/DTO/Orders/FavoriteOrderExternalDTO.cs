using Newtonsoft.Json.Linq;

namespace Infraestructure.DTO.Orders
{
    /// <summary>
    /// Favourite order as the external service sees it.
    /// </summary>
    public class FavoriteOrderExternalDTO
    {
        #region Public Properties
        /// <summary>
        /// Codigo del solicitante que realizará la compra
        /// </summary>
        public string SoldToCode { get; set; }
        /// <summary>
        /// Codigo del destinatario
        /// </summary>
        public string ShipTo { get; set; }
        /// <summary>
        /// orden de compra
        /// </summary>
        public string PurOrder { get; set; }
        /// <summary>
        /// Condicion de servicio
        /// </summary>
        public string ShipCond { get; set; }
        /// <summary>
        /// Condicion de pago
        /// </summary>
        public string PayCondition { get; set; }
        /// <summary>
        /// Empresa en la que se realizará el pedido
        /// </summary>
        public string Company { get; set; }
        /// <summary>
        /// Codigo del solicitante
        /// </summary>
        public string Client { get; set; }
        /// <summary>
        /// Nombre de la condicion de pago
        /// </summary>
        public string PayConditionName { get; set; }
        /// <summary>
        /// Nombre del tipo de descarga
        /// </summary>
        public string UnloadTypeName { get; set; }
        /// <summary>
        /// Origen de creación del pedido
        /// </summary>
        public string Source { get; set; }
        /// <summary>
        /// Propiedad que nos permite saber si el pedido se crea desde app
        /// </summary>
        public bool? IsMobile { get; set; }
        /// <summary>
        /// Tipo de entrega
        /// </summary>
        public string DeliveryType { get; set; }
        /// <summary>
        /// Productos relacionados con el favorito
        /// </summary>
        public FavoriteOrderProductExternalDTO[] FavoriteOrderProductExternal { get; set; }
        #endregion Public Properties
    }
}
