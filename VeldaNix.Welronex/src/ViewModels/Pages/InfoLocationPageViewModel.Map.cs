using Domain.Welronexo.Models.Order.Consult;
using VeldaNix.Welronex.Views.Pages;
using Xamarin.Forms.GoogleMaps;

namespace VeldaNix.Welronex.ViewModels.Pages
{
    public partial class InfoLocationPageViewModel
    {
        /// <summary>
        /// Leaves a single pin on the mixer's last reported position and centres the map on it.
        /// </summary>
        private void SetPin(InfoLocationPage page, OrderDetailGpsResponseModel.UbicacionMixerModel ubicacion)
        {
            var position = new Position(ubicacion.Latitud, ubicacion.Longitud);
            page.MixerMap.Pins.Clear();
            page.MixerMap.Pins.Add(new Pin { Label = $"MIXER {ReferralDetail.Mixer}", Position = position });
            page.MixerMap.MoveToRegion(MapSpan.FromCenterAndRadius(position, Distance.FromMeters(500)), true);
        }
    }
}
