/*
 * Order header sent to place an order. It holds sold-to and ship-to codes, order, start and final
 * dates, a purchase order, shipping and payment conditions, receiver contact and notes, and the
 * line items in Details.
 */
using System;
using System.Collections.Generic;

namespace Domain.Cemento.Request
{
    public class AddOrderRequestModel
    {
        public Boolean IsDuplicateOrder { get; set; }
        public string SoldToCode { get; set; }
        public string ShipTo { get; set; }
        public DateTime OrderDate { get; set; }
        public string PurOrder { get; set; }
        public string ShipCond { get; set; }
        public string PayCondition { get; set; }


        public string OrderReceiver { get; set; }

        public string RecivePhone { get; set; }
        public string SoNotes { get; set; }

        public string Company { get; set; }

        /// <summary>
        /// Each entry is one line item of the order. Nothing here initializes the list, so it stays
        /// null until a caller sets it.
        /// </summary>
        public List<AddOrderDetailRequestModel> Details { get; set; }
        //This data is to send the email
        public String OrderNumber { get; set; }
        public string EmailForSend { get; set; }
        public string OrderPrice { get; set; }
        public string Client { get; set; }
        public string DeliveryAddress { get; set; }
        public string PayConditionName { get; set; }
        public string UnloadTypeName { get; set; }

        /// <summary>
        /// InitDate, FinalDate and TypePeriodicity are plain values with no range check in this
        /// class.
        /// </summary>
        public DateTime InitDate { get; set; }
        public DateTime FinalDate { get; set; }
        public Int32 TypePeriodicity { get; set; }
    }
}
