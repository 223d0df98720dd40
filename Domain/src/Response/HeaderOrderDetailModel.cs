/*
 * Holds the header of an order detail view: identifiers, date, customer codes, amounts, payment
 * and shipping conditions, unload type, status fields, display flags and the order's trips. Codes
 * and their descriptions come in paired string properties, such as PayCondition with
 * PayConditionDesc.
 */
using System;
using System.Collections.Generic;
using Common.Enum;
using Domain.Cemento.Response.OrderDetail;

namespace Domain.Response
{
    public class HeaderOrderDetailModel
    {
        public string OrderNumber { get; set; }
        public DateTime DateOrder { get; set; }
        public string ShitoDesc { get; set; }
        public string PurOrder { get; set; }
        /// <summary>
        /// Amounts are doubles stored exactly as set; none is derived from the others here, so
        /// Amount is not computed from NetoAmount, TaxAmount, Freight or Unload.
        /// </summary>
        public double NetoAmount { get; set; }
        public double Amount { get; set; }
        public double Unload { get; set; }
        public double Freight { get; set; }
        public double TaxAmount { get; set; }
        public string ShipToCode { get; set; }
        public string SoldToCode { get; set; }
        public string PayConditionDesc { get; set; }
        public string PayCondition { get; set; }
        public string Observations { get; set; }
        public string ShipCondDesc { get; set; }
        public string ShipCondCode { get; set; }
        public string UnLoadType { get; set; }
        public string UnLoadTypeDesc { get; set; }
        public string CreditStatusDesc { get; set; }
        public string TransactionType { get; set; }
        public string BlockBy { get; set; }
        public CategoryProductEnum CategoryProduct { get; set; }
        public string PlantCodeParent { get; set; }
        public string PlantNameParent { get; set; }
        public string PlantCodeToScheduling { get; set; }
        public int GlobalStatus { get; set; }
        public bool ShowQualification { get; set; }
        public bool ShowScheduleButton { get; set; }
        public bool CanceledOrder { get; set; }
        public bool IsCancelOrder { get; set; }
        /// <summary>
        /// Null unless assigned, since nothing here initializes it.
        /// </summary>
        public List<TripOrderModel> Trips { get; set; }
    }
}
