/*
 * Maps one customer account record, keyed in uppercase Spanish, onto English-named properties:
 * status, advisers and their contacts, tax class, payment condition, region, segment, addresses,
 * logistics zone and coordinates. Every value is a string except IsFavorite, a bool, and
 * NumberOfOrders, an int, so numbers such as the VAT percentage need parsing. Members with
 * JsonProperty keep their JSON key if renamed; the rest use their own names as keys.
 */
using Newtonsoft.Json;

namespace Infraestructure.Cemento.DTO.V3
{
    public class AccountDTO
    {
        [JsonProperty("ACTIVE")]
        public string Active { get; set; }

        [JsonProperty("ASESOR")]
        public string Adviser { get; set; }

        [JsonProperty("ASESORCOMERCIAL")]
        public string CommercialAdviser { get; set; }

        [JsonProperty("ASESORTECNICO")]
        public string TechAdviser { get; set; }

        [JsonProperty("CLASIF_FISCAL")]
        public string TaxClassification { get; set; }

        [JsonProperty("CLIENTE")]
        public string Client { get; set; }

        [JsonProperty("CODASESOR")]
        public string AdviserCode { get; set; }

        [JsonProperty("CODCONDPAGO")]
        public string PayCondCode { get; set; }

        [JsonProperty("CODESTADO")]
        public string StateCode { get; set; }

        [JsonProperty("CODPOSTAL")]
        public string PostalCode { get; set; }

        [JsonProperty("CODREGIONAL")]
        public string RegionalCode { get; set; }

        [JsonProperty("CODSEGMENTO")]
        public string SegmentCode { get; set; }

        [JsonProperty("CODSUBSEGMENTO")]
        public string SubsegmentCode { get; set; }

        [JsonProperty("CODTEL")]
        public string CodTel { get; set; }

        [JsonProperty("CONDPAGO")]
        public string PayCondition { get; set; }

        /// <summary>
        /// One combined string, while ZZLATITUD_1 and ZZLONGITUD_1 give latitude and longitude
        /// separately, also as strings.
        /// </summary>
        [JsonProperty("COORDENADAS")]
        public string Coordinates { get; set; }

        [JsonProperty("DESCTPOCTE")]
        public string ClientTypeDescription { get; set; }

        [JsonProperty("DESCZLOG")]
        public string DesczLog { get; set; }

        [JsonProperty("DIRECCION1")]
        public string AddresOne { get; set; }

        [JsonProperty("DIRENTENS")]
        public string Direntens { get; set; }

        [JsonProperty("DIRENTGNL")]
        public string Direntgnl { get; set; }

        [JsonProperty("EMASCOM")]
        public string Emascom { get; set; }

        [JsonProperty("EMASTEC")]
        public string Emastec { get; set; }

        [JsonProperty("ESTADO")]
        public string State { get; set; }

        /// <summary>
        /// HORACORTE and HORASADIC are plain strings; no time format is imposed here.
        /// </summary>
        [JsonProperty("HORACORTE")]
        public string HourCorte { get; set; }

        [JsonProperty("HORASADIC")]
        public string AditionalHours { get; set; }

        [JsonProperty("HRCTEENTZL")]
        public string Hrcteentzl { get; set; }

        [JsonProperty("INTERLOCUTOR")]
        public string Interlocutor { get; set; }

        /// <summary>
        /// No JsonProperty, so it reads a key named IsFavorite and stays false when that key is
        /// absent.
        /// </summary>
        public bool IsFavorite { get; set; }

        [JsonProperty("MSGTXTCTE")]
        public string Msgtxtcte { get; set; }

        [JsonProperty("MUNICIPIO")]
        public string Municipality { get; set; }

        /// <summary>
        /// NIT, NITSD and NITSF have no attribute; their property names are the JSON keys, matched
        /// case-insensitively under Newtonsoft's default reading.
        /// </summary>
        public string NIT { get; set; }

        public string NITSD { get; set; }

        public string NITSF { get; set; }

        [JsonProperty("NOMBRE")]
        public string Name { get; set; }

        /// <summary>
        /// An int with no attribute; it stays zero when the JSON has no NumberOfOrders key.
        /// </summary>
        public int NumberOfOrders { get; set; }

        /// <summary>
        /// DaneCode and OCREQ also bind by their own names.
        /// </summary>
        public string DaneCode { get; set; }

        public string OCREQ { get; set; }

        [JsonProperty("OUMENSACADO")]
        public string OumBag { get; set; }

        /// <summary>
        /// Holds the PADRE code, the account's parent code.
        /// </summary>
        [JsonProperty("PADRE")]
        public string ParentCode { get; set; }

        /// <summary>
        /// PORC_IVA stays text, so it must be parsed before use in tax arithmetic.
        /// </summary>
        [JsonProperty("PORC_IVA")]
        public string IVAPercentage { get; set; }

        [JsonProperty("QTYENSACMIN")]
        public string QuantityBagMin { get; set; }

        [JsonProperty("REGIONAL")]
        public string Regional { get; set; }

        [JsonProperty("SEGMENTO")]
        public string Segment { get; set; }

        [JsonProperty("SUBSEGMENTO")]
        public string SubSegment { get; set; }

        [JsonProperty("TELASCOM")]
        public string PhoneComercialAdviser { get; set; }

        [JsonProperty("TELASTEC")]
        public string PhoneTechAdviser { get; set; }

        [JsonProperty("TELEFONO")]
        public string Phone { get; set; }

        [JsonProperty("TPOBUSQ")]
        public string SearchType { get; set; }

        [JsonProperty("TPODESC")]
        public string DescType { get; set; }

        [JsonProperty("TPODIRFACT")]
        public string InvoiceAddresType { get; set; }

        [JsonProperty("TPOENTREGA")]
        public string DeliveryType { get; set; }

        [JsonProperty("TPOFLETEPERM")]
        public string LoadTypePerm { get; set; }

        [JsonProperty("TPO_CTE")]
        public string ClientType { get; set; }

        /// <summary>
        /// The property name differs from the key ZLOGISTICA; the attribute, not the name, decides
        /// which key is read and written.
        /// </summary>
        [JsonProperty("ZLOGISTICA")]
        public string ZLOGISTIC { get; set; }

        [JsonProperty("ZZLATITUD_1")]
        public string ZLatitude { get; set; }

        [JsonProperty("ZZLONGITUD_1")]
        public string ZLongitude { get; set; }
    }
}
