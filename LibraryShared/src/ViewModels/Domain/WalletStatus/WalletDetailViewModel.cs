using Prism.Navigation;

namespace LibraryShared.ViewModels.Domain.WalletStatus
{
    /// <summary>
    /// Account-aging figures shown as text, one property per age range in days, plus totals and
    /// available credit.
    /// </summary>
    public class WalletDetailViewModel
    {
        public string Age_1_15 { get; set; }
        public string Age_16_30 { get; set; }
        public string Age_31_60 { get; set; }
        public string Age_61_90 { get; set; }
        public string Age_91_120 { get; set; }
        public string Age_121_360 { get; set; }
        public string AgeMore360 { get; set; }
        /// <summary>
        /// Amount in the current range, separate from the aged ranges above.
        /// </summary>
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
