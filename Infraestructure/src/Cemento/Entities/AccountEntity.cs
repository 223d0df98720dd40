/*
 * Maps a client account to the sqlite-net table "Account", with an auto-incremented integer key.
 * Most values, including percentages and minimum quantities, are stored as strings, so consumers
 * must parse them. The [Indexed] members (adviser, client, NIT, name, parent code and both sync
 * stamps) get database indexes, which speed up filtering and lookups on those columns. The last
 * sync moment is kept twice, as a DateTime and as a long.
 */
using System;
using SQLite;

namespace Infraestructure.Cemento.Entities
{
    [Table("Account")]
    public class AccountEntity
    {

        /// <summary>
        /// Id is assigned by SQLite on insert, so new rows should leave it at zero.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        public string Active { get; set; }
        [Indexed]
        public string Adviser { get; set; }
        public string CommercialAdviser { get; set; }
        public string TechAdviser { get; set; }
        public string TaxClassification { get; set; }
        [Indexed]
        public string Client { get; set; }
        public string AdviserCode { get; set; }
        public string PayCondCode { get; set; }
        public string StateCode { get; set; }
        public string PostalCode { get; set; }
        public string RegionalCode { get; set; }
        public string SegmentCode { get; set; }
        public string SubsegmentCode { get; set; }
        public string CodTel { get; set; }
        public string PayCondition { get; set; }
        public string Coordinates { get; set; }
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
        /// <summary>
        /// IsFavorite and NumberOfOrders are the only bool and numeric columns besides Id and
        /// LongLastSync.
        /// </summary>
        public bool IsFavorite { get; set; }
        public string Msgtxtcte { get; set; }
        public string Municipality { get; set; }
        [Indexed]
        public string NIT { get; set; }
        public string NITSD { get; set; }
        public string NITSF { get; set; }
        [Indexed]
        public string Name { get; set; }
        public int NumberOfOrders { get; set; }
        public string DaneCode { get; set; }
        public string OCREQ { get; set; }
        public string OumBag { get; set; }
        [Indexed]
        public string ParentCode { get; set; }
        /// <summary>
        /// IVAPercentage and QuantityBagMin look numeric but are kept as text, so a value that
        /// fails to parse must be handled by the reader.
        /// </summary>
        public string IVAPercentage { get; set; }
        public string QuantityBagMin { get; set; }
        public string Regional { get; set; }
        public string Segment { get; set; }
        public string SubSegment { get; set; }
        public string PhoneComercialAdviser { get; set; }
        public string PhoneTechAdviser { get; set; }
        public string Phone { get; set; }
        public string SearchType { get; set; }
        public string DescType { get; set; }
        public string InvoiceAddresType { get; set; }
        public string DeliveryType { get; set; }
        public string LoadTypePerm { get; set; }
        public string ClientType { get; set; }
        public string ZLOGISTIC { get; set; }
        public string ZLatitude { get; set; }
        public string ZLongitude { get; set; }
        /// <summary>
        /// LastSync and LongLastSync describe the same moment in two forms, so any write should
        /// update both to keep queries on either column consistent.
        /// </summary>
        [Indexed]
        public DateTime LastSync { get; set; }
        [Indexed]
        public long LongLastSync { get; set; }

    }
}
