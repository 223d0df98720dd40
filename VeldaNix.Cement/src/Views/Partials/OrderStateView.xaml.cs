/*
 * Shows an order's quantities in three stages (pending, middle stage, delivered) and labels each
 * one. Setting Order runs UpdateView, which fills the subtitles and picks a visual state. Setting
 * ShipCondition runs UpdateShipCondition, which only relabels the middle and last stages.
 * UpdateView reads ShipCondition as it is when Order changes, so setting ShipCondition afterwards
 * changes the titles but leaves the middle quantity picked from the earlier condition.
 */
using System;
using Common.Cemento.Enum;
using Domain.Response;
using Xamarin.Forms;

namespace VeldaNix.Cement.Views.Partials
{
    public partial class OrderStateView : ContentView
    {
        public OrderDetailModel Order
        {
            get => (OrderDetailModel)GetValue(OrderProperty);
            set
            {
                // Returning early on an equal value avoids a redundant PropertyChanged event and
                // stops the reassignment in UpdateView from looping.
                if (Equals(Order, value))
                    return;

                SetValue(OrderProperty, value);
                OnPropertyChanged();
            }
        }

        public string ShipCondition
        {
            get => (string)GetValue(ShipConditionProperty);
            set
            {
                // An ordinal comparison, so values that differ only in case count as a change.
                if (string.Equals(ShipCondition, value, StringComparison.Ordinal))
                    return;

                SetValue(ShipConditionProperty, value);
                OnPropertyChanged();
            }
        }

        public OrderStateView()
        {
            InitializeComponent();
        }

        #region Properties
        /// <summary>
        /// Defaults to null, which UpdateView ignores, so the labels keep their XAML text until an
        /// order is bound.
        /// </summary>
        public static readonly BindableProperty OrderProperty =
          BindableProperty.Create(
              nameof(Order),
              typeof(OrderDetailModel),
              typeof(OrderStateView),
              null,
              BindingMode.OneWay,
              null,
              UpdateView
          );

        /// <summary>
        /// Defaults to an empty string, which never matches the RETIRA code, so the delivery titles
        /// apply by default.
        /// </summary>
        public static readonly BindableProperty ShipConditionProperty =
          BindableProperty.Create(
              nameof(ShipCondition),
              typeof(string),
              typeof(OrderStateView),
              string.Empty,
              BindingMode.TwoWay,
              null,
              UpdateShipCondition
          );
        #endregion

        #region OnUpdate Method
        static void UpdateShipCondition(BindableObject bindable, object oldValue, object newValue)
        {
            if (newValue == null)
                return;

            // For object parameters this is a reference comparison.
            if (oldValue == newValue)
                return;

            var p = (OrderStateView)bindable;
            // A ShipCondition equal to the RETIRA code gives "Cargando"/"Retirado"; anything else
            // gives "En ruta"/"Entregado".
            p.onRouteTitle.Text = p.ShipCondition.ToString() == DeliveryTypeEnum.RETIRA.Code ? "Cargando" : "En ruta";
            p.deliveredTitle.Text = p.ShipCondition.ToString() == DeliveryTypeEnum.RETIRA.Code ? "Retirado" : "Entregado";
        }

        static void UpdateView(BindableObject bindable, object oldValue, object newValue)
        {
            if (newValue == null)
                return;

            if (oldValue == newValue)
                return;

            var p = (OrderStateView)bindable;
            var OrderDetailModel = (OrderDetailModel)newValue;
            // The value is already stored, so the setter's equality guard returns without raising
            // anything again.
            p.Order = OrderDetailModel;

            // StateTraking is dereferenced without a check, so it must be set on every bound
            // order.
            var pendingQty = OrderDetailModel.StateTraking.PendingTotal;
            // For RETIRA the middle stage shows Loading; otherwise it shows Dispatched.
            var dispatchedQty = p.ShipCondition == DeliveryTypeEnum.RETIRA.Code ? OrderDetailModel.StateTraking.Loading : OrderDetailModel.StateTraking.Dispatched;
            var deliveredQty = OrderDetailModel.StateTraking.Delivered;

            p.onRouteTitle.Text = p.ShipCondition == DeliveryTypeEnum.RETIRA.Code ? "Cargando" : "En ruta";
            p.deliveredTitle.Text = p.ShipCondition == DeliveryTypeEnum.RETIRA.Code ? "Retirado" : "Entregado";

            // Tonnes ("T") are never pluralised. Bag counts use "Saco" only for exactly 1, so 1
            // shows "1 Saco" and 2500 shows "2,500 Sacos" under a culture that groups with commas.
            if (OrderDetailModel.UomSales == "T")
            {
                p.pendingSubTitle.Text = $"{pendingQty.ToString("n0")} {"Ton"}";
                p.onRouteSubTitle.Text = $"{dispatchedQty.ToString("n0")} {"Ton"}";
                p.deliveredSubTitle.Text = $"{deliveredQty.ToString("n0")} {"Ton"}";
            }
            else
            {
                p.pendingSubTitle.Text = $"{pendingQty.ToString("n0")} {(pendingQty == 1 ? "Saco" : "Sacos")}";
                p.onRouteSubTitle.Text = $"{dispatchedQty.ToString("n0")} {(dispatchedQty == 1 ? "Saco" : "Sacos")}";
                p.deliveredSubTitle.Text = $"{deliveredQty.ToString("n0")} {(deliveredQty == 1 ? "Saco" : "Sacos")}";
            }

            // OnRoute takes precedence, so dispatched 3 with delivered 10 still shows OnRoute.
            // With both at zero no state change is made and the container keeps its previous
            // state.
            if (dispatchedQty > 0)
                VisualStateManager.GoToState(p.container, "OnRoute");
            else if (deliveredQty > 0)
                VisualStateManager.GoToState(p.container, "Delivered");
        }
        #endregion
    }
}
