/*
 * Request model mixing text filters with a DateTime stamp and two numeric date bounds.
 */
using System;

namespace Domain.Cemento
{
    public class GetOrdersRequestModel
    {
        public string UserId { get; set; }

        public string Nit { get; set; }

        public DateTime DateStamp { get; set; }

        /// <summary>
        /// StartDate and FinalDate are longs, not DateTime values like DateStamp.
        /// </summary>
        public long StartDate { get; set; }

        public long FinalDate { get; set; }

        public string ClientID { get; set; }

        public string OrderNumber { get; set; }
    }
}
