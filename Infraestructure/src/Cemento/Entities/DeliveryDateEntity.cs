/*
 * Stores a delivery-date result in the sqlite-net table "DeliveryDate", mirroring DeliveryDateDTO
 * field for field and adding an auto-incremented Id key.
 */
using SQLite;

namespace Infraestructure.Cemento.Entities
{
	[Table("DeliveryDate")]
    public class DeliveryDateEntity
    {

		[PrimaryKey, AutoIncrement]
		public int Id { get; set; }

		public string Citytype { get; set; }
        public long DeliveryDate { get; set; }
        public long? ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
		public string PlantCode { get; set; }
    }
}
