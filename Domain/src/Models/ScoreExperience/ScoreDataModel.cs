/*
 * Serves as the Data payload of a score submission: a flat set of string fields that
 * Newtonsoft.Json reads and writes, each null until set.
 */
using Newtonsoft.Json;
namespace Domain.Base.Models.Order
{
    /// <summary>
    /// Data about a customer interaction for a satisfaction score; the JSON names map onto the
    /// English property names.
    /// </summary>
    public class ScoreDateModel
    {
        /// <summary>
        /// With no JsonProperty attribute, this is written under its own name, "City", while every
        /// other property here has an explicit lowercase JSON name.
        /// </summary>
        public string City { get; set; }

        [JsonProperty("codigo_hijo")]
        public string ChildCode { get; set; }

        [JsonProperty("codigo_padre")]
        public string ParentCode { get; set; }

        [JsonProperty("correo_electronico")]
        public string Email { get; set; }

        [JsonProperty("direccion")]
        public string Address { get; set; }

        [JsonProperty("interaccion")]
        public string Interaction { get; set; }

        [JsonProperty("negocio")]
        public string Commerce { get; set; }

        [JsonProperty("nit")]
        public string Nit { get; set; }

        [JsonProperty("nombre_hijo")]
        public string ChildName { get; set; }

        [JsonProperty("pedido")]
        public string Order { get; set; }

        [JsonProperty("segmento")]
        public string Segment { get; set; }

        [JsonProperty("subsegmento")]
        public string SubSegment { get; set; }

        /// <summary>
        /// The explicit name only lower-cases the property name, so the value is written as
        /// "source".
        /// </summary>
        [JsonProperty("source")]
        public string Source { get; set; }
    }
}
