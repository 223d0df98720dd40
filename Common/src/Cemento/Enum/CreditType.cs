namespace Common.Cemento.Enum
{
    /// <summary>
    /// Payment condition of an order, built from the service's pay conditions. Days is the credit
    /// granted, 0 for payment in advance and -1 when the condition names no days.
    /// </summary>
    public class CreditType
    {
        public string Code { get; set; }
        public string Description { get; set; }
        public int Days { get; set; }
    }
}
