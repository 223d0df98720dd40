/*
 * A single string constant labelling the minimum-order validation step for tracking.
 */
namespace Common
{
    public class DataSectionsExTrack
    {
        public const string LOCATION_VALIDATE_MIN_ACTIVE = "Cemento - Validación de orden minima => MinimumOrderService.GetInitialData()";
    }
}
