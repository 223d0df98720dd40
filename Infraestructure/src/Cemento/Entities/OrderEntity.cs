/*
 * Stores an order header in the "Order" table: the account and parent codes, chosen delivery,
 * credit and unload codes, the delivery date, the order number and a Step counter.
 */
using System;
using Common.Enum;
using SQLite;

namespace Infraestructure.Cemento.Entities
{
	[Table("Order")]
    public class OrderEntity
    {
		public OrderEntity() { }
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public DateTime Date { get; set; }
		public string AccountParentCode { get; set; } 
		public string AccountCode { get; set; }
		public string DeliveryTypeCode { get; set; }
		public string CreditTypeCode { get; set; }
		public string UnloadTypeId { get; set; }
		public DateTime DeliverytDate { get; set; }
		public string OrderNumber { get; set; }
        public int Step { get; set; }
        /// <summary>
        /// sqlite-net stores this enum as its integer value unless told otherwise.
        /// </summary>
        public CategoryProductEnum CategoryProduct { get; set; }
    }
}
