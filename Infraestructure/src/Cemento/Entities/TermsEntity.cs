/*
 * Stores a terms description under an auto-incremented key, in table "TermsEntity".
 */
using SQLite;

namespace Infraestructure.Cemento.Entities
{
    [Table(nameof(TermsEntity))]
    public class TermsEntity
    {
		[PrimaryKey, AutoIncrement]
		public int Id { get; set; }

        public string Description { get; set; }

    }
}
