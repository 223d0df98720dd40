/*
 * One line of an order detail. Keyed fields bind to uppercase JSON names such as NUMPOSITION and
 * VALTOTAL. Fields without JsonProperty carry combo quantities, cancel and validity flags, a plant
 * description, a product hash and tracking data. Through ComboDetails the type nests itself, so a
 * combo line can hold its component lines as further OrderDetailDTO entries.
 */
using Infraestructure.DTO.Response.OrderDetail;
using Infraestructure.DTO.Tracking;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Infraestructure.DTO.Response
{
    public class OrderDetailDTO
    {
        [JsonProperty("NUMPOSITION")]
        public string NumPosition { get; set; }
        /// <summary>
        /// Holds integer positions, while NumPosition itself is a string.
        /// </summary>
        [JsonProperty("GROUPNUMPOSITION")]
        public List<int> GroupNumPosition { get; set; }
        [JsonProperty("PRODUCTCODE")]
        public string ProductCode { get; set; }
        [JsonProperty("PRODUCTDESC")]
        public string ProductDesc { get; set; }
        [JsonProperty("_DeliveryDate")]
        public string DeliveryDate { get; set; }
        /// <summary>
        /// Maps from SOLICITADO and is a double, so fractional quantities are allowed.
        /// </summary>
        [JsonProperty("SOLICITADO")]
        public double Quantity { get; set; }
        [JsonProperty("PLANTCODE")]
        public string PlantCode { get; set; }
        public string PlantDescription { get; set; }
        [JsonProperty("UOMSALES")]
        public string UomSales { get; set; }
        [JsonProperty("IdGrmater3")]
        public string IdGroupMaterial { get; set; }
        [JsonProperty("ReasonReject")]
        public string ReasonReject { get; set; }
        [JsonProperty("CancelConfirmed")]
        public bool CancelConfirmed { get; set; }
        [JsonProperty("VALTOTAL")]
        public double ValueTotal { get; set; }
        [JsonProperty("VALFLETE")]
        public double ValueFreight { get; set; }
        [JsonProperty("VALNETO")]
        public double ValueNeto { get; set; }
        [JsonProperty("VALIVA")]
        public double ValueIva { get; set; }
        [JsonProperty("VALDESCARGUE")]
        public double ValueDownload { get; set; }
        public double QuantityComboParent { get; set; }
        public double QuantityComboMultiplier { get; set; }
        public double QuantityPending { get; set; }
        public bool IsComboValid { get; set; }
        public bool IsCancelLine { get; set; }
        /// <summary>
        /// Identificador unico del producto por el orden del backend
        /// </summary>
        public string ProductHash { get; set; }
        /// <summary>
        /// A single tracking state for the line, kept next to a list of per-product tracking
        /// entries.
        /// </summary>
        public OrderDetailTrakingDTO StateTraking { get; set; }
        public List<TrackingByProductDTO> TrackingByProduct { get; set; }
        /// <summary>
        /// Recursive list: each nested entry may carry its own ComboDetails, so any walk over it
        /// must handle any depth and null lists.
        /// </summary>
        public List<OrderDetailDTO> ComboDetails { get; set; }
    }
}
