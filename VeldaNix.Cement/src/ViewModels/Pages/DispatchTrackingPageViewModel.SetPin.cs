using VeldaNix.Cement.Views.Pages;
using Xamarin.Forms.GoogleMaps;

namespace VeldaNix.Cement.ViewModels.Pages
{
    public partial class DispatchTrackingPageViewModel
    {
        /// <summary>
        /// Puts the truck's pin at the last reported position and centres the map on it.
        /// </summary>
        private void SetPin(DispatchTrackingPage page)
        {
            var position = new Position(Latitude, Longitude);
            page.MixerMap.Pins.Clear();
            page.MixerMap.Pins.Add(new Pin { Label = TrackingProduct.ProductModel.VehiclePlate, Position = position });
            page.MixerMap.MoveToRegion(MapSpan.FromCenterAndRadius(position, Distance.FromMeters(500)), true);
        }
    }
}
