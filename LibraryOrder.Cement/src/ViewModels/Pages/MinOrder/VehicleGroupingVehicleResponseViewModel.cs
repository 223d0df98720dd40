/*
 * Holds one vehicle entry of a minimum-order grouping together with its display index for binding.
 * PropertyChanged is raised only when a value actually changes.
 */
using Domain.Response.MinimumOrder;
using LibraryShared.ViewModels;

namespace LibraryOrder.Cement.ViewModels.Pages.MinOrder
{
    public class VehicleGroupingVehicleResponseViewModel : ViewModelBase
    {
        #region Propiedades
        VehicleGroupingVehicleResponseModel _vehicleGrouping;

        public VehicleGroupingVehicleResponseModel VehicleGrouping
        {
            get => _vehicleGrouping;
            set
            {
                if (Equals(_vehicleGrouping, value))
                    return;
                _vehicleGrouping = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Stored as text and compared ordinally, so "1" and "01" count as different values.
        /// </summary>
        string _vehicleIndex;
        public string VehicleIndex { get => _vehicleIndex;
            set
            {
                if (string.Equals(_vehicleIndex,value,System.StringComparison.Ordinal))
                    return;
                _vehicleIndex = value;
                OnPropertyChanged();
            }
        }
        #endregion
      
    }
}
