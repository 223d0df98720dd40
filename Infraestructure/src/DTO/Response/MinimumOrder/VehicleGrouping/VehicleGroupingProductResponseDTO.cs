/*
 * One product line returned by vehicle grouping. It mirrors the request line, but Quantity,
 * GrossWeight and Multiple are doubles here.
 */
using Newtonsoft.Json;

namespace Infraestructure.DTO.Response.MinimumOrder.VehicleGrouping
{
    public class VehicleGroupingProductResponseDTO
    {
        #region public properties
        public string ProductCode { get; set; }

        public string ProductName { get; set; }

        public string OrderDate { get; set; }

        public double Quantity { get; set; }

        public string ProductType { get; set; }

        public string Presentation { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// Only the weight fields and Multiple use the keys Peso, PesoBruto and Multiplo; the rest
        /// bind by their C# names.
        /// </summary>
        [JsonProperty("Peso")]
        public double Weight { get; set; }

        [JsonProperty("PesoBruto")]
        public double GrossWeight { get; set; }

        [JsonProperty("Multiplo")]
        public double Multiple { get; set; }

        #endregion
    }
}
