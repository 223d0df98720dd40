/*
 * Header of an order detail response. The properties up to ShipCondCode are bound by JsonProperty
 * to uppercase keys such as PAYCONDITIONDESC and SONUMBER, or to the underscore-prefixed
 * _OrderDate. The properties from TransactionType on mostly carry no key mapping and hold
 * blocking, plant, status and cancellation data. The header also holds the trips of the order as
 * TripOrderDTO entries.
 */
using Infraestructure.Cemento.DTO.Response.OrderDetail;
using Infraestructure.DTO.Tracking;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Infraestructure.DTO.Response
{
    public class HeaderOrderDetailDTO
    {
        [JsonProperty("PAYCONDITIONDESC")]
        public string PayConditionDesc { get; set; }

        [JsonProperty("PURORDER")]
        public string PurOrder { get; set; }

        [JsonProperty("SHIPCONDDESC")]
        public string ShipCondDesc { get; set; }

        /// <summary>
        /// Monetary amounts are doubles, so sums of them carry binary floating-point rounding.
        /// </summary>
        [JsonProperty("ORDERNETAMOUNT")]
        public double NetoAmount { get; set; }

        [JsonProperty("ORDERAMOUNT")]
        public double Amount { get; set; }

        [JsonProperty("FLETEAMOUNT")]
        public double Freight { get; set; }

        [JsonProperty("UNLOADAMOUNT")]
        public double Unload { get; set; }

        [JsonProperty("TAXAMOUNT")]
        public double TaxAmount { get; set; }

        [JsonProperty("SHIPTO")]
        public string ShitoDesc { get; set; }

        [JsonProperty("SHIPTOCODE")]
        public string ShipToCode { get; set; }

        [JsonProperty("SOLDTOCODE")]
        public string SoldToCode { get; set; }

        [JsonProperty("PAYCONDITION")]
        public string PayCondition { get; set; }

        [JsonProperty("OBSERVATIONS")]
        public string Observations { get; set; }

        [JsonProperty("UNLOADTYPE")]
        public string UnLoadType { get; set; }

        [JsonProperty("UNLOADTYPEDESC")]
        public string UnLoadTypeDesc { get; set; }

        [JsonProperty("CREDITSTATUSDESC")]
        public string CreditStatusDesc { get; set; }

        /// <summary>
        /// The order date is kept as the raw string from _OrderDate and is not parsed into a
        /// DateTime.
        /// </summary>
        [JsonProperty("_OrderDate")]
        public string DateOrder { get; set; }

        [JsonProperty("SONUMBER")]
        public string OrderNumber { get; set; }

        [JsonProperty("IDCONDEXPEDITION")]
        public string ShipCondCode { get; set; }
        public string TransactionType { get; set; }
        public string BlockBy { get; set; }
        public string PlantCodeParent { get; set; }
        public string PlantNameParent { get; set; }
        public string PlantCodeToScheduling { get; set; }
        /// <summary>
        /// A plain int with no key mapping, so it stays zero when the source gives no value.
        /// </summary>
        public int GlobalStatus { get; set; }
        public bool ShowQualification { get; set; }
        /// <summary>
        /// Code uses the name ShowScheduleButton, but the JSON key is ShowAgendaButton.
        /// </summary>
        [JsonProperty("ShowAgendaButton")]
        public bool ShowScheduleButton { get; set; }
        public bool CanceledOrder { get; set; }
        public bool IsCancelOrder { get; set; }
        /// <summary>
        /// Stays null unless deserialization or a caller fills it, because no constructor creates
        /// an empty list.
        /// </summary>
        public List<TripOrderDTO> Trips { get; set; }
    }
}
