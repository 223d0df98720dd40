using Common.Base.Helper;
using Common.Cemento.Enum;
using LibraryShared.Cement.ViewModels.Domain;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace LibraryOrder.Cement.ViewModels.Pages.StepFive
{
    public partial class CementStepFivePageViewModel
    {
        /// <summary>
        /// Shows each product of the order with the prices the order service wrote on it (in
        /// Position order, with its delivery date and novelty alert), and the order totals. The
        /// freight is shown unless the contingency mode hid it.
        /// </summary>
        private async Task ShowProductsPrice()
        {
            var products = _orderCoordinator.Products.OrderBy(x => x.Position).ToList();
            var alerts = await GetNoveltyNotification(products);
            var isDelivery = _orderCoordinator.DeliveryType.Code == DeliveryTypeEnum.ENTREGA.Code;
            var productsList = new ObservableCollection<ProductViewModel>();

            foreach (var product in products)
            {
                var prices = _mapper.Map<DeliveryProductViewModel>(product);
                var productViewModel = _mapper.Map<ProductViewModel>(product);
                var combos = product.IsCombo
                    ? _mapper.Map<List<ComboViewModel>>(product.Product.presentaciones.First().Combo)
                    : new List<ComboViewModel>();
                combos.ForEach(combo => combo.Quantity = product.Quantity * combo.CompNumber);

                productViewModel.Combo = new ObservableCollection<ComboViewModel>(combos);
                productViewModel.DeliveryDate = new DateTime(product.DeliveryDate.DeliveryDate);
                productViewModel.IsDeliveryType = isDelivery;
                productViewModel.DateToShowLabel = "Fecha de entrega";
                productViewModel.UnitPrice = FormatHelper.FormatPrice(product.ProductPrice.FirstOrDefault()?.UnitValue ?? 0);
                productViewModel.TotalPrice = prices.TotalPrice;
                productViewModel.TotalDownload = prices.TotalDownload;
                productViewModel.NoveltyAlertMessage = alerts.FirstOrDefault(x => x.ProductCode == productViewModel.PorductNumber)?.Message?.FirstOrDefault();
                productsList.Add(productViewModel);
            }

            ProductsList = productsList;
            SubTotal = FormatHelper.FormatPrice(_orderCoordinator.SubTotal());
            TotalIva = FormatHelper.FormatPrice(_orderCoordinator.Iva());
            DownloadPrice = FormatHelper.FormatPrice(_orderCoordinator.DownloadPrice());
            TotalFreight = FormatHelper.FormatPrice(_orderCoordinator.Freight());
            VisibleFreight = !IsContingency;
            TotalToPay = FormatHelper.FormatPrice(_orderCoordinator.TotalPrice());
        }
    }
}
