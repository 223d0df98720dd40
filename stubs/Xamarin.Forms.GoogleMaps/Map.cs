// Stand-in for Xamarin.Forms.GoogleMaps: the map view (its pins and the region it was last moved to), pins,
// positions, spans and distances. No tiles are drawn.
using System.Collections.ObjectModel;

namespace Xamarin.Forms.GoogleMaps
{
    public class Map : View
    {
        public ObservableCollection<Pin> Pins { get; } = new ObservableCollection<Pin>();

        public MapSpan VisibleRegion { get; private set; }

        public void MoveToRegion(MapSpan mapSpan, bool animate = true) => VisibleRegion = mapSpan;
    }

    public class Pin
    {
        public string Label { get; set; }

        public Position Position { get; set; }
    }

    public struct Position
    {
        public Position(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }

        public double Longitude { get; }
    }

    public struct Distance
    {
        Distance(double meters) => Meters = meters;

        public double Meters { get; }

        public static Distance FromMeters(double meters) => new Distance(meters);
    }

    public sealed class MapSpan
    {
        MapSpan(Position center, Distance radius)
        {
            Center = center;
            Radius = radius;
        }

        public Position Center { get; }

        public Distance Radius { get; }

        public static MapSpan FromCenterAndRadius(Position center, Distance radius) => new MapSpan(center, radius);
    }
}
