/*
 * Order detail response in which the Cabecera JSON key fills the header and Detalles fills the
 * list of line details.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Infraestructure.DTO.Response
{
    public class GetOrderDetailResponseDTO
    {

        [JsonProperty("Cabecera")]
        public HeaderOrderDetailDTO Header { get; set; }

        [JsonProperty("Detalles")]
        public List<OrderDetailDTO> Details { get; set; }

    }
}
