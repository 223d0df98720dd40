/*
 * Maps one combo item from the keys codigo, nombre, PesoBruto and NumComp to a long Code, a Name,
 * a double GrossWeight and a double CompNumber.
 */
using Newtonsoft.Json;

namespace Infraestructure.Cemento.DTO.V3
{
    public class ComboItemDTO
    {
        [JsonProperty("codigo")]
        public long Code { get; set; }

        [JsonProperty("nombre")]
        public string Name { get; set; }

        [JsonProperty("PesoBruto")]
        public double GrossWeight { get; set; }

        [JsonProperty("NumComp")]
        public double CompNumber { get; set; }
    }
}
