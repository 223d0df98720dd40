/*
 * Tracking quantities for one order position, each bound to a Spanish JSON key: detour, return,
 * programmed, dispatched, loading, delivered, cancelled, pending, total pending and scheduled. The
 * quantities are doubles, and IsEdit has no key mapping.
 */
using Newtonsoft.Json;
using System;

namespace Infraestructure.DTO.Response
{
    public class OrderDetailTrakingDTO
    {
        [JsonProperty("NoOrden")]
        public String OrderNumber { get; set; }
        /// <summary>
        /// An int here, while order detail lines hold their position as a string.
        /// </summary>
        [JsonProperty("PosOrden")]
        public int OrderPosition { get; set; }
        [JsonProperty("Desvio")]
        public double Detour { get; set; }
        [JsonProperty("Devolucion")]
        public double Return { get; set; }
        [JsonProperty("Programado")]
        public double Programmed { get; set; }
        [JsonProperty("Despachado")]
        public double Dispatched { get; set; }
        [JsonProperty("Cargando")]
        public double Loading { get; set; }
        [JsonProperty("Entregado")]
        public double Delivered { get; set; }
        [JsonProperty("Cancelado")]
        public double Cancelled { get; set; }
        [JsonProperty("Pendiente")]
        public double Pending { get; set; }
        [JsonProperty("PendienteTotal")]
        public double PendingTotal { get; set; }
        [JsonProperty("Agendado")]
        public double Scheduled { get; set; }
        public Boolean IsEdit { get; set; }
    }
}
