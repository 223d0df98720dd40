/*
 * Shows a map on a page, exposes it through a change-notifying property and centers it on a fixed
 * spot when the page is built.
 */
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Xamarin.Forms.Xaml;

namespace VeldaNix.Welronex.Views.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InfoLocationPage : ContentPage
    {
        private Map _mixerMap = new Map();

        public Map MixerMap { 
            get => _mixerMap; 
            set
            {
                // Skipping equal values avoids a needless change notification.
                if (Equals(_mixerMap, value)) return;
                _mixerMap = value;
                OnPropertyChanged(nameof(MixerMap));
            }
        }

        public InfoLocationPage()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which assigns MyMap from the markup.
            MixerMap = MyMap;
            // Animates to latitude 4, longitude -72, spanning a 500-metre radius.
            MixerMap.MoveToRegion(MapSpan.FromCenterAndRadius(
                new Position(4, -72), Distance.FromMeters(500)), true);
        }
    }
}
