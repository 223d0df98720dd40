/*
 * Describes one order detail line with product, quantity, plant, amounts, combo counts, tracking
 * and alert data, and scheduling values; combo lines nest their components in ComboDetails, a list
 * of the same type.
 */
using System;
using System.Collections.Generic;
using Domain.Cemento.Models;
using Domain.Cemento.Response.NoveltyAlerts;
using Domain.Response.OrderDetail;

namespace Domain.Response
{
    public class OrderDetailModel
    {
        /// <summary>
        /// Initialized when the instance is created, so MinDate defaults to midnight of the day the
        /// object was constructed until it is set.
        /// </summary>
        private DateTime minDate = DateTime.Today;

        public string NumPosition { get; set; }
        /// <summary>
        /// NumPosition holds a single position as text, while GroupNumPosition is a separate
        /// numeric list; neither is derived from the other.
        /// </summary>
        public List<int> GroupNumPosition { get; set; }
        public string ProductCode { get; set; }
        public string ProductDesc { get; set; }
        public string DeliveryDate { get; set; }
        public double Quantity { get; set; }
        public string PlantCode { get; set; }
        public string UomSales { get; set; }
        public string IdGroupMaterial { get; set; }
        public string ReasonReject { get; set; }
        public bool CancelConfirmed { get; set; }
        public double ValueTotal { get; set; }
        public double ValueNeto { get; set; }
        public double ValueIva { get; set; }
        public double ValueFreight { get; set; }
        public double ValueDownload { get; set; }
        public int QuantityComboParent { get; set; }
        public int QuantityComboMultiplier { get; set; }
        public int QuantityPending { get; set; }
        public double IsComboValid { get; set; }
        public bool IsCancelLine { get; set; }
        public string ProductHash { get; set; }
        public OrderDetailTrakingModel StateTraking { get; set; }

        public AlertMessageModel NoveltyAlertMessage { get; set; }
        public List<TrackingByProductModel> TrackingByProduct { get; set; }
        /// <summary>
        /// Same type as the enclosing class, so a line can hold child lines to any depth; null
        /// unless assigned.
        /// </summary>
        public List<OrderDetailModel> ComboDetails { get; set; }
        public bool Expandable { get; set; }
        public double QuantityOld { get; set; }
        public int QuantityToSchedule { get; set; }
        public PresentationModel Presentation { get; set; }
        public int WeightToSchedule { get; set; }
        public DateTime MinDate { get => minDate; set => minDate = value; }
        public string ProductPosition { get; set; }
        public bool IsComboProduct { get; set; }
    }
}
