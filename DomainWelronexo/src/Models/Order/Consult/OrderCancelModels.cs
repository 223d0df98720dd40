namespace Domain.Welronexo.Models.Order.Consult
{
    public class OrderCancelCausesModel
    {
        public string Code { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// Text shown in the cause picker.
        /// </summary>
        public override string ToString()
        {
            return Description;
        }
    }

    public class OrderCancelResponseModel
    {
        public string OrderNumber { get; set; }
        public string State { get; set; }
    }
}
