/*
 * Maps one trip product line from Spanish JSON keys; the quantity is a decimal, unlike the double
 * quantities in the order request types.
 */
using Newtonsoft.Json;

namespace Infraestructure.Cemento.DTO.Response.OrderDetail
{
    public class TripProductOrderDTO
    {
        [JsonProperty("Codigo")]
        public string Code { get; set; }

        [JsonProperty("descripcion")]
        public string Description { get; set; }

        [JsonProperty("cantidad")]
        public decimal Quantity { get; set; }

        [JsonProperty("unidadMedida")]
        public string MeasuringUnit { get; set; }

        [JsonProperty("posicion")]
        public string Position { get; set; }
    }
}
