/*
 * Response model whose fifteen properties are all strings, so every age bucket and amount arrives
 * unparsed and needs converting before any arithmetic.
 */
namespace Domain.Cemento
{
    public class ConsultPurseResponseModel
    {
        /// <summary>
        /// Seven day-range properties run from Age_1_15 up to AgeMore360, with AgeCurrent beside
        /// them; the model holds no logic tying them to PurseTotal.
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
