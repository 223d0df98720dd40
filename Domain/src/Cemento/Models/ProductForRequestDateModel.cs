namespace Domain.Cemento.Models
{
    /// <summary>
    /// One product line for the delivery date request; IdInView links the answer back to the line.
    /// </summary>
    public class ProductForRequestDateModel
    {
        public string SoldToCode { get; set; }

        public string ShipTo { get; set; }

        public string ProductCode { get; set; }

        public long Quantity { get; set; }

        public string ShipCond { get; set; }

        public int IdInView { get; set; }

        public string TypeOfProduct { get; set; }
    }
}
