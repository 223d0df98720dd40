using System;
using LibraryShared.Enums;

namespace LibraryOrder.Welronex.ViewModels.Domain
{
    // Screen data of the delivery alternatives of a new order; the members are the ones the
    // AutoMapper profile (LibraryBase.Welronex) fills.
    public class OptionGroupViewModel
    {
        public DateTime Date { get; set; }
        public string GroupDay { get; set; }
        public string GroupDate { get; set; }
        public string GroupMonthYear { get; set; }
        public string DateString { get; set; }
        public bool IsWaitingPlant { get; set; }
    }

    public class OptionViewModel
    {
        public string OrderCode { get; set; }
        public OptionEnum Option { get; set; }
        public int MixerCount { get; set; }
    }

    public class LoadViewModel
    {
        public int Spacing { get; set; }
    }

    /// <summary>
    /// Product use; the profile maps it by member name from TypeUseResponseModel, which has none yet.
    /// </summary>
    public class ProductUseViewModel
    {
    }
}
