using System;
using System.Threading.Tasks;
using Domain.Response;
using LibraryShared.Classes.Helpers;
using Newtonsoft.Json;

namespace VeldaNix.Cement.ViewModels.Popups
{
    public partial class EditProductPopupPageViewModel
    {
        /// <summary>
        /// Hands the edited copy of the line to the modify service, which checks the presentation
        /// multiple and closes the popup through its GoBack event.
        /// </summary>
        private async Task ConfirmClick()
        {
            if (!double.TryParse(Quantity, out var quantity) || quantity <= 0 || Dateselected == null)
            {
                await DialogsComponent.Alert("Debes ingresar una cantidad y una fecha de entrega.");
                return;
            }

            try
            {
                using (LoadingComponent.Show())
                {
                    // A copy, so the line shown keeps its values until the service accepts them.
                    var lineEdited = JsonConvert.DeserializeObject<OrderDetailModel>(JsonConvert.SerializeObject(Product));
                    lineEdited.QuantityOld = Product.Quantity;
                    lineEdited.Quantity = quantity;
                    lineEdited.DeliveryDate = Dateselected.Value.ToString("yyyy-MM-dd");
                    _modifyOrderService.LineEdited = lineEdited;

                    await _modifyOrderService.CheckModify();
                }
            }
            catch (Exception exception)
            {
                await ExceptionHelper.Handle(exception, this);
            }
        }
    }
}
