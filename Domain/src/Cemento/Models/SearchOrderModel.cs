using System;

namespace Domain.Cemento.Models
{
    /// <summary>
    /// Order search filter.
    /// </summary>
    public class SearchOrderModel
    {
        public DateTime StartDate { get; set; }

        public DateTime FinalDate { get; set; }

        public string OrderNumber { get; set; }
    }
}
