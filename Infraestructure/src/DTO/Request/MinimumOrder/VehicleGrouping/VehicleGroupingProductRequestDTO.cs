/*
 * One product line sent for vehicle grouping.
 */
using Newtonsoft.Json;

namespace Infraestructure.DTO.Request.MinimumOrder.VehicleGrouping
{
    public class VehicleGroupingProductRequestDTO
    {
        #region public properties

        public string OrderDate { get; set; }

        public string ProductCode { get; set; }

        public string ProductName { get; set; }

        public string ProductType { get; set; }

        public int Quantity { get; set; }

        public string Description { get; set; }

        public string Presentation { get; set; }

        /// <summary>
        /// Only Weight, GrossWeight and Multiple use the keys Peso, PesoBruto and Multiplo; the
        /// other fields bind by their C# names. GrossWeight and Multiple are ints here but doubles
        /// in the matching response line.
        /// </summary>
        [JsonProperty("Peso")]
        public double Weight { get; set; }

        [JsonProperty("PesoBruto")]
        public int GrossWeight { get; set; }

        [JsonProperty("Multiplo")]
        public int Multiple { get; set; }

        #endregion
    }
}
