/*
 * Result of an order modification. It carries the order number, an error message, net and tax
 * values mapped from ValorNeto and Impuesto with their Specified flags, and the changed lines
 * taken from Detalles.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Infraestructure.DTO.Response
{
    public class ModifyOrderResponseDTO
    {
        public string SoNumber { get; set; }

        public string ErrorMessage { get; set; }

        [JsonProperty("ValorNeto")]
        public double NetWorth { get; set; }

        [JsonProperty("ValorNetoSpecified")]
        public bool SpecifiedNetWorth { get; set; }

        [JsonProperty("Impuesto")]
        public double Tax { get; set; }

        [JsonProperty("ImpuestoSpecified")]
        public bool SpecifiedTax { get; set; }

        /// <summary>
        /// This total has no JSON mapping and sits beside the per-line NewValueLine of each detail.
        /// </summary>
        public double NewValueTotal { get; set; }

        public string ClientCode { get; set; }
        public string Company { get; set; }

        [JsonProperty("Detalles")]
        public List<DetailModifyOrderDTO> Details { get; set; }
    }
}
