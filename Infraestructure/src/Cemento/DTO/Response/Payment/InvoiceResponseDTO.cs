/*
 * Describes one invoice with its numbers, NIT, client code, value, account name and VAT
 * percentage; due and broadcast dates are nullable, so an absent date stays null.
 */
using System;

namespace Infraestructure.Cemento.DTO.Response.Payment
{
    public class InvoiceResponseDTO
    {
        public string BillNumber { get; set; }

        public string BillNit { get; set; }

        public string BillClientCode { get; set; }

        public DateTime? BillDueDate { get; set; }

        public DateTime? BillBroadcastDate { get; set; }

        public double BillValue { get; set; }

        public string AccountName { get; set; }

        public double AccountPorcIva { get; set; }

        public string BillNumberSAP { get; set; }
    }
}
