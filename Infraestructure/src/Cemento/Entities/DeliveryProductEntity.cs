/*
 * Stores one product line of an order in the "DeliveryProduct" table, with IntId as the generated
 * key.
 */
using SQLite;

namespace Infraestructure.Cemento.Entities
{
    [Table("DeliveryProduct")]
    public class DeliveryProductEntity
    {
        [PrimaryKey, AutoIncrement]
        public int IntId { get; set; }

        /// <summary>
        /// UnloadType and CityType are plain fields, not properties, and sqlite-net maps only
        /// properties to columns, so these two values are not saved with the row.
        /// </summary>
        public string UnloadType;

        /// <summary>
        /// Id is an ordinary column, separate from the generated IntId key.
        /// </summary>
        public int Id { get; set; }
		public string ProductType { get; set; }
		public string NegociationType { get; set; }
		public string ProductId { get; set; }
		public string PresentationId { get; set; }
		public long Quantity { get; set; }
		public long BonusQuantity { get; set; }
		public int DeliveryDateId { get; set; }
		
		public string CityType;
		public int Position { get; set; }
		public int OrderId { get; set; }
        public bool IsCombo { get; set; }
        public int IdInView { get; set; }
    }
 }
