/*
 * Holds the header fields of one order as bindable properties, all backed by private fields and
 * with no other logic. Every setter returns early when the new value equals the stored one.
 * Otherwise it stores the value and then calls the base class's OnPropertyChanged with the
 * property's own name. Strings are compared ordinally, so a change only in letter case still
 * counts as a change. The numeric, enum and bool properties use ==. No property depends on
 * another, so callers may assign them in any order.
 */
using Common.Enum;
using LibraryShared.ViewModels;
using System;

namespace LibraryShared.Cement.ViewModels.Pages.Scheduling
{
    public class HeaderOrderViewModel : ViewModelBase
    {
        #region Bindngs
        string orderNumber;
        /// <summary>
        /// Ordinal equality treats null and null as equal, so assigning null twice notifies once.
        /// Null and an empty string differ, so switching between them calls OnPropertyChanged.
        /// </summary>
        public string OrderNumber { get => orderNumber; set { if (string.Equals(orderNumber, value, StringComparison.Ordinal)) return; orderNumber = value; OnPropertyChanged(nameof(OrderNumber)); } }

        string dateOrder;
        /// <summary>
        /// Kept as a raw string with no parsing or format check, so the displayed value is exactly
        /// what the caller assigned.
        /// </summary>
        public string DateOrder { get => dateOrder; set { if (string.Equals(dateOrder, value, StringComparison.Ordinal)) return; dateOrder = value; OnPropertyChanged(nameof(DateOrder)); } }
        
        string shitoDesc;
        public string ShitoDesc { get => shitoDesc; set { if (string.Equals(shitoDesc, value, StringComparison.Ordinal)) return; shitoDesc = value; OnPropertyChanged(nameof(ShitoDesc)); } }
        
        string purOrder;
        public string PurOrder { get => purOrder; set { if (string.Equals(purOrder, value, StringComparison.Ordinal)) return; purOrder = value; OnPropertyChanged(nameof(PurOrder)); } }
        
        double amount;
        /// <summary>
        /// Because of the == test on double, assigning NaN calls OnPropertyChanged on every
        /// assignment, since NaN never equals itself. Switching between 0.0 and -0.0 raises
        /// nothing, because those compare equal.
        /// </summary>
        public double Amount { get => amount; set { if (amount == value) return; amount = value; OnPropertyChanged(nameof(Amount)); } }
        
        
        string shipToCode;
        public string ShipToCode { get => shipToCode; set { if (string.Equals(shipToCode, value, StringComparison.Ordinal)) return; shipToCode = value; OnPropertyChanged(nameof(ShipToCode)); } }
        
        string soldToCode;
        public string SoldToCode { get => soldToCode; set { if (string.Equals(soldToCode, value, StringComparison.Ordinal)) return; soldToCode = value; OnPropertyChanged(nameof(SoldToCode)); } }

        string payConditionDesc;
        public string PayConditionDesc { get => payConditionDesc; set { if (string.Equals(payConditionDesc, value, StringComparison.Ordinal)) return; payConditionDesc = value; OnPropertyChanged(nameof(PayConditionDesc)); } }

        string payCondition;
        public string PayCondition { get => payCondition; set { if (string.Equals(payCondition, value, StringComparison.Ordinal)) return; payCondition = value; OnPropertyChanged(nameof(PayCondition)); } }

        string observations;
        public string Observations { get => observations; set { if (string.Equals(observations, value, StringComparison.Ordinal)) return; observations = value; OnPropertyChanged(nameof(Observations)); } }

        string shipCondDesc;
        public string ShipCondDesc { get => shipCondDesc; set { if (string.Equals(shipCondDesc, value, StringComparison.Ordinal)) return; shipCondDesc = value; OnPropertyChanged(nameof(ShipCondDesc)); } }

        string shipCondCode;
        public string ShipCondCode { get => shipCondCode; set { if (string.Equals(shipCondCode, value, StringComparison.Ordinal)) return; shipCondCode = value; OnPropertyChanged(nameof(ShipCondCode)); } }

        string unLoadType;
        /// <summary>
        /// The code and description pairs (UnLoadType and UnLoadTypeDesc, ShipCondCode and
        /// ShipCondDesc, PayCondition and PayConditionDesc) are independent fields. Setting a code
        /// does not update its description, so callers must assign both.
        /// </summary>
        public string UnLoadType { get => unLoadType; set { if (string.Equals(unLoadType, value, StringComparison.Ordinal)) return; unLoadType = value; OnPropertyChanged(nameof(UnLoadType)); } }
        
        string unLoadTypeDesc;
        public string UnLoadTypeDesc { get => unLoadTypeDesc; set { if (string.Equals(unLoadTypeDesc, value, StringComparison.Ordinal)) return; unLoadTypeDesc = value; OnPropertyChanged(nameof(UnLoadTypeDesc)); } }

        string creditStatusDesc;
        public string CreditStatusDesc { get => creditStatusDesc; set { if (string.Equals(creditStatusDesc, value, StringComparison.Ordinal)) return; creditStatusDesc = value; OnPropertyChanged(nameof(CreditStatusDesc)); } }

        string transactionType;
        public string TransactionType { get => transactionType; set { if (string.Equals(transactionType, value, StringComparison.Ordinal)) return; transactionType = value; OnPropertyChanged(nameof(TransactionType)); } }

        string blockBy;
        public string BlockBy { get => blockBy; set { if (string.Equals(blockBy, value, StringComparison.Ordinal)) return; blockBy = value; OnPropertyChanged(nameof(BlockBy)); } }

        CategoryProductEnum categoryProduct;
        /// <summary>
        /// Enum equality compares underlying values, so a cast integer with no named member is
        /// still stored and notified if it differs.
        /// </summary>
        public CategoryProductEnum CategoryProduct { get => categoryProduct; set { if (categoryProduct == value) return; categoryProduct = value; OnPropertyChanged(nameof(CategoryProduct)); } }
            
        string plantCodeParent;
        /// <summary>
        /// PlantCodeParent and PlantNameParent are not tied to each other or to
        /// PlantCodeToScheduling. Each change notifies only for the property that was set.
        /// </summary>
        public string PlantCodeParent { get => plantCodeParent; set { if (string.Equals(plantCodeParent, value, StringComparison.Ordinal)) return; plantCodeParent = value; OnPropertyChanged(nameof(PlantCodeParent)); } }
            
        string plantNameParent;
        public string PlantNameParent { get => plantNameParent; set { if (string.Equals(plantNameParent, value, StringComparison.Ordinal)) return; plantNameParent = value; OnPropertyChanged(nameof(PlantNameParent)); } }
        
        string plantCodeToScheduling;
        public string PlantCodeToScheduling { get => plantCodeToScheduling; set { if (string.Equals(plantCodeToScheduling, value, StringComparison.Ordinal)) return; plantCodeToScheduling = value; OnPropertyChanged(nameof(PlantCodeToScheduling)); } }
        
        int globalStatus;
        /// <summary>
        /// Any int is accepted with no range check. For example, going from 2 to 2 raises nothing,
        /// while 2 to -1 stores -1 and notifies.
        /// </summary>
        public int GlobalStatus { get => globalStatus; set { if (globalStatus == value) return; globalStatus = value; OnPropertyChanged(nameof(GlobalStatus)); } }

        
        bool showQualification;
        /// <summary>
        /// Each bool notifies only when it actually flips. Setting true while the value is already
        /// true does nothing.
        /// </summary>
        public bool ShowQualification { get => showQualification; set { if (showQualification == value) return; showQualification = value; OnPropertyChanged(nameof(ShowQualification)); } }

        bool showScheduleButton;
        public bool ShowScheduleButton { get => showScheduleButton; set { if (showScheduleButton == value) return; showScheduleButton = value; OnPropertyChanged(nameof(ShowScheduleButton)); } }
        
        bool canceledOrder;
        /// <summary>
        /// CanceledOrder and IsCancelOrder are separate flags. Setting one leaves the other
        /// unchanged, and nothing here keeps them in step.
        /// </summary>
        public bool CanceledOrder { get => canceledOrder; set { if (canceledOrder == value) return; canceledOrder = value; OnPropertyChanged(nameof(CanceledOrder)); } }
        
        bool isCancelOrder;
        /// <summary>
        /// Like every setter above, the notification happens after the field is written, so a
        /// handler reading IsCancelOrder sees the new value.
        /// </summary>
        public bool IsCancelOrder { get => isCancelOrder; set { if (isCancelOrder == value) return; isCancelOrder = value; OnPropertyChanged(nameof(IsCancelOrder)); } }

        #endregion
    }
}
