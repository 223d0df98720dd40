/*
 * Carries customer and interaction data for an experience score submission: NIT, parent and child
 * codes, child name, city, email, address, interaction, order number, business, segment and
 * subsegment, phone, source, IdIzo, and the Nps, Voc and survey reference values, all as strings.
 */
namespace Infraestructure.Cemento.DTO.Request.ScoreExperience
{
    public class ScoreRequestCementoDTO
    {
        public string Nit { get; set; }

        public string CodigoPadre { get; set; }

        public string CodigoHijo { get; set; }

        public string NombreHijo { get; set; }

        public string Ciudad { get; set; }

        public string CorreoElectronico { get; set; }

        public string Direccion { get; set; }

        public string Interaccion { get; set; }

        public string NumberOrder { get; set; }

        public string Negocio { get; set; }

        public string Segmento { get; set; }

        public string SubSegmento { get; set; }

        public string Telefono { get; set; }

        public string Source { get; set; }

        public string IdIzo { get; set; }

        public string Nps { get; set; }

        public string Voc { get; set; }

        public string ReferenciaEncuesta { get; set; }
    }
}
