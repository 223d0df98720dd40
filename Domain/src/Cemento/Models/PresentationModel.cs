/*
 * Holds one product presentation as a plain settable record; order building reads its negotiation
 * fields to split a requested quantity across quotas, and clones it when a presentation must be
 * recast as standard price.
 */
using System.Collections.Generic;
using Domain.Models;

namespace Domain.Cemento.Models
{
    /// <summary>
    /// A product presentation. Empty negociacion means standard price, and cantidadnegociacion
    /// holds the remaining quota as invariant-culture text, lowered as orders use it.
    /// </summary>
    public class PresentationModel
    {
        public static string TONELADAS = "TONELADAS";
        public int Id { get; set; }

        public long codigo { get; set; }

        public string tipo { get; set; }

        public string descripcion { get; set; }

        public string unidadMedida { get; set; }

        public string negociacion { get; set; }

        /// <summary>
        /// Read as a float and rounded to a whole number; text that does not parse counts as a zero
        /// quota.
        /// </summary>
        public string cantidadnegociacion { get; set; }

        public string tiponegociacion { get; set; }

        public string multiplo { get; set; }
        public string nombreCombo { get; set; }
        public string descCombo { get; set; }

        public string nombre { get; set; }
        public string TextoComercial { get; set; }
        public double PesoBruto { get; set; }

        public List<ComboItemModel> Combo { get; set; }

        public PresentationModel Clone()
        {
            // The copy is shallow, so it shares the Combo list with the original; only its own
            // fields can be changed independently.
            return (PresentationModel)MemberwiseClone();
        }

        public override string ToString()
        {
            // A null descripcion gives an empty string.
            return string.Format("{0}", descripcion);
        }


    }
}
