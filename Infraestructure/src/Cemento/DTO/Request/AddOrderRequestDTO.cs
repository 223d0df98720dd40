/*
 * Gathers an order header with its detail lines and client info: sold-to and ship-to codes, dates,
 * purchase order, shipping and payment conditions, receiver contact, notes, company, delivery
 * address and display names, plus a transaction id and origin.
 */
using Base.Infraestructure.DTO.Request.Order;
using System;
using System.Collections.Generic;

namespace Infraestructure.Cemento.DTO.Request
{
    public class AddOrderRequestDTO
    {
        public bool IsDuplicateOrder { get; set; }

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
        /// Not initialized here, so it stays null until a caller assigns a list of lines.
        /// </summary>
        public List<AddOrderDetailRequestDTO> Details { get; set; }

        public string OrderNumber { get; set; }

        public string EmailForSend { get; set; }

        /// <summary>
        /// The order price is held as text, not as a number like the prices on each line.
        /// </summary>
        public string OrderPrice { get; set; }

        public string Client { get; set; }

        public string DeliveryAddress { get; set; }

        public string PayConditionName { get; set; }

        public string UnloadTypeName { get; set; }

        /// <summary>
        /// InitDate, FinalDate and TypePeriodicity are plain values; this type does not check that
        /// InitDate comes before FinalDate.
        /// </summary>
        public DateTime InitDate { get; set; }

        public DateTime FinalDate { get; set; }

        public int TypePeriodicity { get; set; }

        public Guid TransactionId { get; set; }

        public string Origin { get; set; }

        public ClienteInfoContract ClientInfo { get; set; }
    }
}
