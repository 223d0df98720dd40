/*
 * Plain account record whose values are all strings except IsFavorite and NumberOfOrders.
 * OrderCoordinator reads a few of them: ParentCode, Name, AddresOne and Municipality to format
 * names, PayCondCode and ClientTypeDescription to pick credit types, and DescType to pick an
 * unload type.
 */
using System;
namespace Domain.Cemento.Models
{
    public class AccountModel
    {
        public string Active { get; set; }

        public string Adviser { get; set; }

        public string CommercialAdviser { get; set; }

        public string TechAdviser { get; set; }

        public string TaxClassification { get; set; }

        public string Client { get; set; }

        public string AdviserCode { get; set; }

        /// <summary>
        /// OrderCoordinator trims this and compares it with CreditType.Code; null or empty means
        /// there is no default credit type.
        /// </summary>
        public string PayCondCode { get; set; }

        public string StateCode { get; set; }

        public string PostalCode { get; set; }

        public string RegionalCode { get; set; }

        public string SegmentCode { get; set; }

        public string SubsegmentCode { get; set; }

        public string CodTel { get; set; }

        public string PayCondition { get; set; }

        public string Coordinates { get; set; }

        /// <summary>
        /// OrderCoordinator trims this and compares it with CementoConstants.PaymentCondition,
        /// ignoring case; null counts as empty.
        /// </summary>
        public string ClientTypeDescription { get; set; }

        public string DesczLog { get; set; }

        public string AddresOne { get; set; }

        public string Direntens { get; set; }

        public string Direntgnl { get; set; }

        public string Emascom { get; set; }

        public string Emastec { get; set; }

        public string State { get; set; }

        public string HourCorte { get; set; }

        public string AditionalHours { get; set; }

        public string Hrcteentzl { get; set; }

        public string Interlocutor { get; set; }

        public bool IsFavorite { get; set; }

        public string Msgtxtcte { get; set; }

        public string Municipality { get; set; }

        public string NIT { get; set; }

        public string NITSD { get; set; }

        public string NITSF { get; set; }

        public string Name { get; set; }

        public int NumberOfOrders { get; set; }

        public string DaneCode { get; set; }

        public string OCREQ { get; set; }

        public string OumBag { get; set; }

        /// <summary>
        /// Any non-empty value makes OrderCoordinator show an address or a shortened name instead
        /// of Name.
        /// </summary>
        public string ParentCode { get; set; }

        public string IVAPercentage { get; set; }

        public string QuantityBagMin { get; set; }

        public string Regional { get; set; }

        public string Segment { get; set; }

        public string SubSegment { get; set; }

        public string PhoneComercialAdviser { get; set; }

        public string PhoneTechAdviser { get; set; }

        public string Phone { get; set; }

        public string SearchType { get; set; }

        /// <summary>
        /// Must parse as an integer, with spaces allowed, for OrderCoordinator to look up the
        /// default unload type; otherwise that lookup throws.
        /// </summary>
        public string DescType { get; set; }

        public string InvoiceAddresType { get; set; }

        public string DeliveryType { get; set; }

        public string LoadTypePerm { get; set; }

        public string ClientType { get; set; }

        public string ZLOGISTIC { get; set; }

        public string ZLatitude { get; set; }

        public string ZLongitude { get; set; }

        public string IsChildren { get; set; }

        /// <summary>
        /// Returns null when Name is null.
        /// </summary>
        public override string ToString()
        {
            return Name?.Trim();
        }
    }
}
