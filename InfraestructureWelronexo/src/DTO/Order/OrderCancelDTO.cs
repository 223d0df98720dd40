namespace Infraestructure.Welronexo.DTO.Order
{
    public class OrderCancelCausesDTO
    {
        public string Code { get; set; }
        public string Description { get; set; }
    }

    /// <summary>
    /// Names the order to cancel; the cause and comments go empty when the pump charge is
    /// checked.
    /// </summary>
    public class OrderCancelRequestDTO
    {
        public string OrderNumber { get; set; }
        public string JobCode { get; set; }
        public string ClientCode { get; set; }
        public string CauseCode { get; set; }
        public string CauseDescription { get; set; }
        public string Comments { get; set; }
    }

    public class OrderCancelResponseDTO
    {
        public string OrderNumber { get; set; }
        public string State { get; set; }
    }

    public class OrderConfirmRequestDTO
    {
        public string OrderNumber { get; set; }
        public string JobCode { get; set; }
        public string ClientCode { get; set; }
        public string Comments { get; set; }
    }
}
