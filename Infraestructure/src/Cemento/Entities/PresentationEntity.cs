/*
 * Stores one product presentation in the "Presentation" table, with an auto-incremented Id. It
 * covers the code, type, description and unit, the negotiation and combo data, the commercial text
 * and gross weight. Values such as multiplo and cantidadnegociacion are kept as strings; ProductId
 * is an integer column.
 */
using SQLite;

namespace Infraestructure.Cemento.Entities
{
	[Table("Presentation")]
    public class PresentationEntity
    {
		[PrimaryKey, AutoIncrement]
		public int Id { get; set; }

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
		public int ProductId { get; set; }
    }
}
