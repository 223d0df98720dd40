/*
 * Maps one dispatch trip from Spanish JSON keys to English property names: vehicle plate,
 * remission, date and hour, dispatch status, order code, service agent, driver, plant, delivery
 * time, group, GPS flag and product lines. Dates and times arrive as strings and are kept that
 * way. Renaming a property that has an attribute leaves its JSON key unchanged.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Infraestructure.Cemento.DTO.Response.OrderDetail
{
    public class TripOrderDTO
    {
        [JsonProperty("Placa")]
        public string VehiclePlate { get; set; }

        [JsonProperty("Remision")]
        public string Remission { get; set; }

        [JsonProperty("Fecha")]
        public string Date { get; set; }

        [JsonProperty("Hora")]
        public string Hour { get; set; }

        /// <summary>
        /// Nullable, so a missing or null EstadoDespacho leaves null rather than zero.
        /// </summary>
        [JsonProperty("EstadoDespacho")]
        public int? DispatchStatus { get; set; }

        [JsonProperty("CodigoPedido")]
        public string OrderCode { get; set; }

        [JsonProperty("AgenteServ")]
        public string ServiceAgent { get; set; }

        [JsonProperty("multiCliente")]
        public bool MultiClient { get; set; }

        [JsonProperty("FechaEntrega")]
        public string DeliveryDate { get; set; }

        [JsonProperty("HoraEntrega")]
        public string DeliveryHour { get; set; }

        [JsonProperty("grupo")]
        public string Group { get; set; }

        [JsonProperty("gps")]
        public bool Gps { get; set; }

        [JsonProperty("conductor")]
        public string Driver { get; set; }

        [JsonProperty("planta")]
        public string Plant { get; set; }

        [JsonProperty("Productos")]
        public List<TripProductOrderDTO> Products { get; set; }

        /// <summary>
        /// These three have no JsonProperty and bind by their own names; both scheduling dates may
        /// be null.
        /// </summary>
        public int IdScheduling { get; set; }

        public Nullable<DateTime> StartSchedulingDate { get; set; }

        public Nullable<DateTime> EndSchedulingDate { get; set; }
    }
}
