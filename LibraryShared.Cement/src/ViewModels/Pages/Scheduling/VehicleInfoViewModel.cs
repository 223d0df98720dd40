/*
 * Holds one vehicle's data: plate, trailer, empty weight, capacity, status, configuration and
 * company codes, and a list of trailers. Each setter returns early when the value is unchanged;
 * otherwise it stores the value and raises a change for that property. ToString returns the plate,
 * so any display that falls back to ToString shows the plate.
 */
using System;
using System.Collections.Generic;
using LibraryShared.ViewModels;

namespace LibraryShared.Cement.ViewModels.Pages.Scheduling
{
    public class VehicleInfoViewModel : ViewModelBase
    {
        public String Plate
        {
            get => _plate;
            set
            {
                // Ordinal comparison is case-sensitive and culture-free: changing "abc1" to "ABC1"
                // counts as a change and raises a notification.
                if (string.Equals(_plate, value, StringComparison.Ordinal))
                {
                    return;
                }
                _plate = value;
                OnPropertyChanged(nameof(Plate));
            }
        }
        

        public String TrailerId
        {
            get => _trailerId;
            set
            {
                if (string.Equals(_trailerId, value, StringComparison.Ordinal))
                {
                    return;
                }
                _trailerId = value;
                OnPropertyChanged(nameof(TrailerId));
            }
        }
        

        /// <summary>
        /// Weight is kept as text, like Capacity, so any arithmetic with it needs parsing first.
        /// </summary>
        public String EmptyWeight
        {
            get => _emptyWeight;
            set
            {
                if (string.Equals(_emptyWeight, value, StringComparison.Ordinal))
                {
                    return;
                }
                _emptyWeight = value;
                OnPropertyChanged(nameof(EmptyWeight));
            }
        }

        

        public String Capacity
        {
            get => _capacity;
            set
            {
                if (string.Equals(_capacity, value, StringComparison.Ordinal))
                {
                    return;
                }
                _capacity = value;
                OnPropertyChanged(nameof(Capacity));
            }
        }
        

        /// <summary>
        /// Compared as a plain integer, so only a different number raises a change.
        /// </summary>
        public Int32 Status
        {
            get => _status;
            set
            {
                if (_status == value)
                {
                    return;
                }
                _status = value;
                OnPropertyChanged(nameof(Status));
            }
        }
        

        public String ConfigurationCode
        {
            get => _configurationCode;
            set
            {
                if (string.Equals(_configurationCode, value, StringComparison.Ordinal))
                {
                    return;
                }
                _configurationCode = value;
                OnPropertyChanged(nameof(ConfigurationCode));
            }
        }


        public String DeliveryConfirm
        {
            get => _deliveryConfirm;
            set
            {
                if (string.Equals(_deliveryConfirm, value, StringComparison.Ordinal))
                {
                    return;
                }
                _deliveryConfirm = value;
                OnPropertyChanged(nameof(DeliveryConfirm));
            }
        }

        

        public string TrackingCompanyCode
        {
            get => _trackingCompanyCode;
            set
            {
                if (string.Equals(_trackingCompanyCode, value, StringComparison.Ordinal))
                {
                    return;
                }
                _trackingCompanyCode = value;
                OnPropertyChanged(nameof(TrackingCompanyCode));
            }
        }


        public List<String> Trailers
        {
            get => _trailers;
            set
            {
                // List<string> compares by reference here: a new list with the same items raises a
                // change, while adding to or removing from the current list raises none.
                if (Equals(Trailers, value))
                {
                    return;
                }
                _trailers = value;
                OnPropertyChanged(nameof(Trailers));
            }
        }

        public override string ToString()
        {
            // Returns null when no plate has been set.
            return Plate;
        }

        #region nums
        private string _plate;
        private string _trailerId;
        private string _emptyWeight;
        private string _capacity;
        private int _status;
        private string _configurationCode;
        private string _deliveryConfirm;
        private string _trackingCompanyCode;
        private List<string> _trailers;
    # endregion
    }
}
