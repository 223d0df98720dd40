/*
 * Holds one order detail alongside four colors, five icon strings and a GPS-button flag as plain
 * settable properties; it raises no change notifications, so bound views pick up values only when
 * the binding reads them.
 */
using Domain.Welronexo.Models.Order.Consult;
using Xamarin.Forms;

namespace VeldaNix.Welronex.ViewModels
{
    public class CustomOrderDetailModel
    {
        public OrderDetailModel Detalles { get; set; }

        public Color LoadingToSiteColor { get; set; }
        public Color ToSiteInSiteColor { get; set; }
        public Color InSiteDownloadingColor { get; set; }
        public Color DownloadingPlantColor { get; set; }

        public string LoadingIcon { get; set; }
        public string ToSiteIcon { get; set; }
        public string InSiteIcon { get; set; }
        public string DownloadingIcon { get; set; }
        public string PlantIcon { get; set; }
        
        public bool ShowGpsButton { get; set; }
    }
}
