namespace Base.Infraestructure.DTO.Request.Order
{
    /// <summary>
    /// State of the last payment of a document; 3, 6 and 7 mean the payment is still in process.
    /// </summary>
    public class PaymentStatusResponseDTO
    {
        public int TransactionState { get; set; }
    }
}
