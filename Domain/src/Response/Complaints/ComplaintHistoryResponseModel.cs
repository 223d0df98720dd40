/*
 * One complaint history entry: complaint, account and client ids, the order, dates, detail text,
 * origin, reason id and text, phone, status and email.
 */
using System;

namespace Domain.Response.Complaints
{
    public class ComplaintHistoryResponseModel
    {
        public string ComplaintId { get; set; }
        public string AccountId { get; set; }
        public string ClientId { get; set; }
        public string OrderNumber { get; set; }
        public DateTime OrderDate { get; set; }
        public DateTime CreateDate { get; set; }
        /// <summary>
        /// Kept as a string, unlike OrderDate and CreateDate, which are DateTime.
        /// </summary>
        public string EditDate { get; set; }
        public string Detail { get; set; }
        public string ComplaintOrigin { get; set; }
        public int ComplaintReasonId { get; set; }
        public string PhoneNumber { get; set; }
        public string ComplaintStatus { get; set; }
        public string Email { get; set; }
        public string Reason { get; set; }

        /// <summary>
        /// Nested reason record, alongside the flat ComplaintReasonId and Reason fields above.
        /// </summary>
        public ComplaintReasonModel ComplaintReason { get; set; }
    }
}
