/*
 * Describes one line of a promise-and-prices result: product, delivery date, quantity, plant, unit
 * prices, change flags, delivered, pending and dispatched line counts, a multiplier and a nested
 * price breakdown.
 */
using System;

namespace Domain.Response
{
    public class PositionPromisePricesModel
    {
        public string NumPosition { get; set; }
        public string ProductNumber { get; set; }
        /// <summary>
        /// DeliveryDate is a DateTime and DeliveryFormatDate a separate string; nothing here keeps
        /// them in step.
        /// </summary>
        public DateTime DeliveryDate { get; set; }
        public string DeliveryFormatDate { get; set; }
        public bool DeliveryDateSpecified { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Quantity and the unit prices are strings here, while the numeric amounts live as doubles
        /// in Price.
        /// </summary>
        public string Quantity { get; set; }
        public string UOMSales { get; set; }
        public string ProductNumberCustomer { get; set; }
        public string TextPosition { get; set; }
        public string Plant { get; set; }
        public string IdGrupoMaterial3 { get; set; }
        public string UnitPrice { get; set; }
        public string UnitUnloadPrice { get; set; }
        public string UnloadType { get; set; }
        public string ReasonReject { get; set; }
        public string UsuarioCreacion { get; set; }
        public string IndicadorCombo { get; set; }

        public bool IsUpdate { get; set; }
        public bool IsCancel { get; set; }
        public bool UpdateQuantity { get; set; }
        public bool UpdateDeliveryDate { get; set; }
        public int CountLineDelivered { get; set; }
        public int CountLinePending { get; set; }
        public int CountLineDispatched { get; set; }
        public string ProductHash { get; set; }
        public int Multiplier { get; set; }

        public PriceDetailModel Price { get; set; }
    }
}
