using Newtonsoft.Json;

namespace Infraestructure.DTO.Response
{
    /// <summary>
    /// Spanish keys map to English properties.
    /// </summary>
    public class PriceDetailDTO
    {
        /// <summary>
        /// CODIGO DE MATERIAL
        /// </summary>
        [JsonProperty("Material")]
        public string Material{ get; set; }
        /// <summary>
        /// NUMERO DE POSICION
        /// </summary>
        [JsonProperty("Posicion")]
        public string Position { get; set; }
        /// <summary>
        /// VALOR NETO
        /// </summary>
        [JsonProperty("Neto")]
        public double Net { get; set; }
        /// <summary>
        /// VALOR IVA
        /// </summary>
        [JsonProperty("Iva")]
        public double Iva { get; set; }
        /// <summary>
        /// VALOR DESCARGUE
        /// </summary>
        [JsonProperty("Descargue")]
        public double Download { get; set; }
        /// <summary>
        /// VALOR TOTAL
        /// </summary>
        [JsonProperty("TotalValue")]
        public double TotalValue { get; set; }
        /// <summary>
        /// VALOR FLETE
        /// </summary>
        [JsonProperty("Flete")]
        public double Freight { get; set; }
        /// <summary>
        /// PRODUCTO COMBO
        /// </summary>
        [JsonProperty("ProductoCombo")]
        public object ComboProduct { get; set; }
    }
}
