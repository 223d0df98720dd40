namespace Domain.Welronexo.Models.Order.Consult
{
    public class OrderCancelCausesModel
    {
        public string Code { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// Texto mostrado en el selector de causas.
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
