/*
 * One line of an order modification. JsonProperty maps Spanish JSON keys such as NumPosicion and
 * CodMaterial onto English property names.
 */
using Newtonsoft.Json;

namespace Infraestructure.DTO.Response
{
    public class DetailModifyOrderDTO
    {
        [JsonProperty("NumPosicion")]
        public string PositionNumber { get; set; }

        [JsonProperty("CodMaterial")]
        public string MaterialCode { get; set; }

        [JsonProperty("TextoPos")]
        public string TextPos { get; set; }

        [JsonProperty("UMVenta")]
        public string UMSell { get; set; }

        [JsonProperty("FeEntrega")]
        public string DeliveryDate { get; set; }

        /// <summary>
        /// This flag marks whether DeliveryDate is set, and ImporteSpecified pairs with Import in
        /// the same way.
        /// </summary>
        [JsonProperty("FeEntregaSpecified")]
        public bool DelivDateSpecified { get; set; }

        /// <summary>
        /// Held as a double, so fractional quantities survive deserialization.
        /// </summary>
        [JsonProperty("CantidadTotal")]
        public double TotalQuantity { get; set; }

        [JsonProperty("IdPriorEntr")]
        public string IdDownloadType { get; set; }

        [JsonProperty("Importe")]
        public double Import { get; set; }

        [JsonProperty("ImporteSpecified")]
        public bool SpecifiedImport { get; set; }

        [JsonProperty("IdMoneda")]
        public string IdCurrency { get; set; }
        /// <summary>
        /// Unlike the fields above, this one carries no JsonProperty mapping to a Spanish key.
        /// </summary>
        public double NewValueLine { get; set; }
        /// <summary>
        /// Identificador unico del producto por el orden del backend
        /// </summary>
        public string ProductHash { get; set; }
    }
}
