/*
 * Loads the page's XAML, exposes its map through a change-notifying property, and centers that map
 * on a fixed spot.
 */
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Xamarin.Forms.Xaml;

namespace VeldaNix.Cement.Views.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DispatchTrackingPage : ContentPage
    {
        #region Controls
        Map mixerMap;
        public Map MixerMap
        {
            get { return mixerMap; }
            set
            {
                // Assigning the same instance again raises no notification.
                if (Equals(mixerMap, value))
                {
                    return;
                }

                mixerMap = value;
                OnPropertyChanged(nameof(MixerMap));
            }
        }
        #endregion

        #region Builder
        public DispatchTrackingPage()
        {
            InitializeComponent();

            // Runs after InitializeComponent, which assigns myMap from the XAML.
            MixerMap = myMap;

            // Uses a 500 m radius around fixed coordinates, and true animates the move.
            MixerMap.MoveToRegion(MapSpan.FromCenterAndRadius(
            new Position(4.0, -72.0), Distance.FromMeters(500)), true);
        }
        #endregion

    }
}
