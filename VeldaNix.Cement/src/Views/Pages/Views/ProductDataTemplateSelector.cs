/*
 * Picks a template for each order-detail row: rows with a novelty alert message get the alert
 * template, all others the plain one.
 */
using LibraryShared.Cement.ViewModels.Domain;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace VeldaNix.Cement.Views.Pages.Views
{
    public class ProductDataTemplateSelector : DataTemplateSelector
    {
        #region Properties
        public DataTemplate ProductWithAlertTemplate { get; set; }
        public DataTemplate ProductWithOutAlertTemplate { get; set; }
        #endregion

        #region Control
        /// <summary>
        /// The item must be an OrderDetailViewModel or the cast throws; any non-null message,
        /// whatever its content, picks the alert template.
        /// </summary>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            return ((OrderDetailViewModel)item).Order.NoveltyAlertMessage != null ? ProductWithAlertTemplate : ProductWithOutAlertTemplate;
        }
        #endregion
    }
}
