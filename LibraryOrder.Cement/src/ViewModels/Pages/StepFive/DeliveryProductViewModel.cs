/*
 * Holds one delivered product line for the confirmation step: product, presentation, quantities,
 * delivery date and its price entries. The display totals are recomputed from the price entries on
 * each read.
 */
using Common.Base.Helper;
using Domain.Cemento;
using Domain.Cemento.Models;
using LibraryShared.Cement.ViewModels.Domain;
using System.Collections.Generic;
using System.Linq;

namespace LibraryOrder.Cement.ViewModels.Pages.StepFive
{
    public class DeliveryProductViewModel
    {
        public string ProductType { get; set; }
        public string UnloadType;
        public string CityType;
        public string NegociationType { get; set; }
        public ProductModel Product { get; set; }
        public PresentationModel Presentation { get; set; }
        public long Quantity { get; set; }
        public long BonusQuantity { get; set; }
        public List<ProductPriceDataResponseModel> ProductPrice { get; set; }
        public DeliveryDateModel DeliveryDate { get; set; }
        public string TotalPrice
        {
            // Sums TotalPrice over all price entries and formats the result; for example, entries
            // of 1200 and 800 give FormatPrice(2000). A null list shows "0", while an empty list
            // formats a sum of zero.
            get => ProductPrice != null ? FormatHelper.FormatPrice(ProductPrice.Sum(x => x.TotalPrice)) : "0";
        }
        public string TotalDownload
        {
            // Follows the same rule as TotalPrice, but sums DownloadPrice.
            get => ProductPrice != null ? FormatHelper.FormatPrice(ProductPrice.Sum(x => x.DownloadPrice)) : "0";
        }
        public string TotalFreight
        {
            // Follows the same rule as TotalPrice, but sums the Flete values.
            get => ProductPrice != null ? FormatHelper.FormatPrice(ProductPrice.Sum(x => x.Flete)) : "0";
        }
        public bool Expandable { get; set; }
        public int Position { get; set; }
        public bool IsCombo { get; set; }
        public int IdInView { get; set; }
    }
}
