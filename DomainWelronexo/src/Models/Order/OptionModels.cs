using System;
using System.Collections.Generic;

namespace Domain.Welronexo.Models.Order
{
    // Delivery options of a new order; the members are those the AutoMapper profile (LibraryBase.Welronex)
    // reads for the views.
    public class OptionGroupModel
    {
        public DateTime DeliverDate { get; set; }
        public List<OptionModel> OptionList { get; set; }
        public bool WaitingPlant { get; set; }
    }

    public class OptionModel
    {
        public long OrderCode { get; set; }
        public int Type { get; set; }
        public string Date { get; set; }
        public List<LoadModel> LoadList { get; set; }
    }

    public class LoadModel
    {
        public int Interval { get; set; }
    }
}
