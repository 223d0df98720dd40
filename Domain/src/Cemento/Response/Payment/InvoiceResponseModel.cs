/*
 * One invoice: number, NIT, client code, nullable due and broadcast dates, value, account name,
 * VAT percentage and BillNumberSAP.
 */
using System;
using Infraestructure.Cemento.DTO;

namespace Domain.Cemento.Response.Payment
{
    public class InvoiceResponseModel
    {
        public String BillNumber { get; set; }        
        public String BillNit { get; set; }
        public String BillClientCode { get; set; }
        public DateTime? BillDueDate { get; set; }
        public DateTime? BillBroadcastDate { get; set; }
        public double BillValue { get; set; }
        public string AccountName { get; set; }
        public double AccountPorcIva { get; set; }
        public String BillNumberSAP { get; set; }
    }
}
