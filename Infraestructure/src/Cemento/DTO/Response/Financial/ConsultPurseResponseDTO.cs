/*
 * Summarizes a customer's portfolio, entirely as strings: balances in age buckets from 1–15 days
 * to over 360, the current amount, pending orders, dispatched and programmed amounts not yet
 * invoiced, the total, the past-due amount, and available quota and credit.
 */
namespace Infraestructure.Cemento.DTO.Response.Financial
{
    public class ConsultPurseResponseDTO
    {
        /// <summary>
        /// Strings, so any sum across buckets needs parsing first.
        /// </summary>
        public string Age_1_15 { get; set; }

        public string Age_16_30 { get; set; }

        public string Age_31_60 { get; set; }

        public string Age_61_90 { get; set; }

        public string Age_91_120 { get; set; }

        public string Age_121_360 { get; set; }

        public string AgeMore360 { get; set; }

        public string AgeCurrent { get; set; }

        public string PendingOrders { get; set; }

        public string DispatchedUnbilled { get; set; }

        public string ProgrammedNotInvoiced { get; set; }

        public string PurseTotal { get; set; }

        public string PastDuePortfolio { get; set; }

        public string AvailableQuota { get; set; }

        public string CreditAvailable { get; set; }
    }
}
