using Newtonsoft.Json;

namespace Infraestructure.DTO.Request
{
    /// <summary>
    /// Request to lock an order during a transaction.
    /// </summary>
    public class LockOrderRequestDTO
    {
        #region Propiedades Publicas

        /// <summary>
        /// Numero del pedido
        /// </summary>
        [JsonProperty("numeroPedido")]
        public string OrderNumber { get; set; }

        /// <summary>
        /// Tipo de transaccion
        /// </summary>
        [JsonProperty("tipoTransaccion")]
        public string TransactionType { get; set; }

        /// <summary>
        /// Usuario que realiza el Bloqueo
        /// </summary>
        [JsonProperty("bloqueadoPor")]
        public string BlockBy { get; set; }

        /// <summary>
        /// Propiedad para identificar desde que aplicacion se realiza el Bloqueo
        /// </summary>
        public string DeviceOrigin { get; set; }

        #endregion Propiedades Publicas
    }
}
