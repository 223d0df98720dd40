/*
 * One row of complaint history: the complaint, its order, contact data and status, and the reason
 * both as flat Reason text and as a nested ComplaintReasonDTO.
 */
using System;

namespace Infraestructure.DTO.Response.Complaints
{
    public class ComplaintHistoryResponseDTO
    {
        #region Propiedades Publicas
        public string ComplaintId { get; set; }
        public string AccountId { get; set; }
        public string ClientId { get; set; }
        public string OrderNumber { get; set; }
        /// <summary>
        /// OrderDate and CreateDate are typed DateTime values, while EditDate stays a string and
        /// passes through without parsing.
        /// </summary>
        public DateTime OrderDate { get; set; }
        public DateTime CreateDate { get; set; }
        public string EditDate { get; set; }
        public string Detail { get; set; }
        public string ComplaintOrigin { get; set; }
        public int ComplaintReasonId { get; set; }
        public string PhoneNumber { get; set; }        
        public string ComplaintStatus { get; set; }
        public string Email { get; set; }
        public string Reason { get; set; }
        public ComplaintReasonDTO ComplaintReason { get; set; }

        #endregion Propiedades Publicas
    }
}
