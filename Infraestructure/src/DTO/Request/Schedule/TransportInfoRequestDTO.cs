using Newtonsoft.Json;

namespace Infraestructure.DTO.Request.Schedule
{
    /// <summary>
    /// Transport data query for a user and client.
    /// </summary>
    public class TransportInfoRequestDTO
    {
        #region Propiedades Publicas

        /// <summary>
        /// Nit del Usuario
        /// </summary>
        [JsonProperty("codSol")]
        public string CodSol { get; set; }

        /// <summary>
        /// Codigo del cliente
        /// </summary>
        [JsonProperty("codDest")]
        public string CodDest { get; set; }

        /// <summary>
        /// Codigo del Usuario
        /// </summary>
        [JsonProperty("codUsr")]
        public string CodUsr { get; set; }

        /// <summary>
        /// Propiedad que nos informa si requiere todos los datos para actualizar
        /// dado que en el metodo GetTransportInformationByAddress se consultan todos los datos
        /// y en el metodo GetTransportInformationByFilters solo se consultan los datos desactivados
        /// <value>false: Indica que solo se deben consultar los datos inactivos</value>
        /// <value>true: Indica que se deben consultar tanto datos activos como inactivos</value>
        /// </summary>
        [JsonProperty("isGetDisableAndEnbleDriversAndVehicles")]
        public bool GetAllData { get; set; }
        #endregion
    }
}
