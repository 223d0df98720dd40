/*
 * Describes a product presentation whose Spanish property names serve directly as JSON keys: a
 * numeric code, type, description, unit, negotiation fields, multiple as text, combo name and
 * description, commercial text, gross weight and combo items.
 */
using System.Collections.Generic;

namespace Infraestructure.Cemento.DTO.V3
{
    public class PresentationDTO
    {
        public long codigo { get; set; }

        public string tipo { get; set; }

        public string descripcion { get; set; }

        public string unidadMedida { get; set; }

        public string negociacion { get; set; }

        public string cantidadnegociacion { get; set; }

        public string tiponegociacion { get; set; }

        public string multiplo { get; set; }

        public string nombreCombo { get; set; }

        public string descCombo { get; set; }

        public string nombre { get; set; }

        public string TextoComercial { get; set; }

        public double PesoBruto { get; set; }

        /// <summary>
        /// Items are ComboItemDTO values; the list stays null unless the JSON supplies it.
        /// </summary>
        public List<ComboItemDTO> Combo { get; set; }
    }
}
