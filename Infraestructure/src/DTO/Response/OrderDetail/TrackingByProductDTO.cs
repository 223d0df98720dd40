using Newtonsoft.Json;

namespace Infraestructure.DTO.Response.OrderDetail
{
    /// <summary>
    /// One tracking row per product shipment. JsonProperty fixes the camelCase wire names, so
    /// renaming a C# property does not change the JSON.
    /// </summary>
    public class TrackingByProductDTO
    {
        /// <summary>
        /// CantidadProducto
        /// </summary>
        [JsonProperty("productCount")]
        public double ProductCount { get; set; }
        /// <summary>
        /// FechaServicioICO
        /// </summary>
        [JsonProperty("officeDate")]
        public string OfficeDate { get; set; }
        /// <summary>
        /// HoraServicioICO
        /// </summary>
        [JsonProperty("officeHour")]
        public string OfficeHour { get; set; }
        /// <summary>
        /// NumeroRemision
        /// </summary>
        [JsonProperty("remission")]
        public string Remission { get; set; }
        /// <summary>
        /// PlacaVehiculo
        /// </summary>
        [JsonProperty("plateVehicle")]
        public string PlateVehicle { get; set; }
        /// <summary>
        /// Estado
        /// </summary>
        [JsonProperty("trackingState")]
        public int TrackingState { get; set; }
        /// <summary>
        /// NumeroPedido
        /// </summary>
        [JsonProperty("orderNumber")]
        public string OrderNumber { get; set; }
        /// <summary>
        /// GPS
        /// </summary>
        [JsonProperty("isGps")]
        public bool IsGps { get; set; }
        /// <summary>
        /// AGENTE
        /// </summary>
        [JsonProperty("agent")]
        public string Agent{ get; set; }
    }
}
