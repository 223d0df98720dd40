namespace Infraestructure.DTO.Request
{
    /// <summary>
    /// Query for the detail of one order, identified by NIT, order number and client.
    /// </summary>
    public class GetGetOrderDetailRequestDTO
    {
        #region Propiedades Publicas
        /// <summary>
        /// Proeidad que se envia en la peticion para comsultar el detalle del pedido 
        /// </summary>
        public string Nit { get; set; }
        /// <summary>
        /// Numero del pedido
        /// </summary>
        public string OrderNumber { get; set; }
        /// <summary>
        /// Permitir conocer de donde se origina la solicitud
        /// <value>true: App</value>
        /// <value>false: Web SAC</value>
        /// </summary>
        public bool IsApp { get; set; }
        /// <summary>
        /// Codigo del cliente
        /// </summary>
        public string ClientCode { get; set; }
        #endregion Propiedades Publicas
    }
}
