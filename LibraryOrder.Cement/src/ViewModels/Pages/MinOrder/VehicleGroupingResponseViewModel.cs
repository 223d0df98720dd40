/*
 * Backs one selectable date grouping in a minimum-order list, with bound type, status and
 * selection flags. Running ChangeDateCommandRadio raises ChangeDate with the current DateGrouping
 * and leaves the reaction to the listener. This view model never changes IsDateSelected itself.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Domain.Response.MinimumOrder;
using LibraryShared.ViewModels;
using Prism.Commands;

namespace LibraryOrder.Cement.ViewModels.Pages.MinOrder
{
    public class VehicleGroupingResponseViewModel : ViewModelBase
    {
        #region Eventos
        /// <summary>
        /// The handler returns a Task, but the command below does not await it, so the command
        /// finishes before any asynchronous handler work does.
        /// </summary>
        public delegate Task AccountDelegate(VehicleGroupingResponseModel sender);
        public event AccountDelegate ChangeDate;
        #endregion
        #region Propiedades
        VehicleGroupingResponseModel _dateGrouping;
        public VehicleGroupingResponseModel DateGrouping { get => _dateGrouping;
            set
            {
                if (Equals(_dateGrouping, value))
                    return;
                _dateGrouping = value;
                // Announcing ChangeDateCommandRadio makes bindings fetch a fresh command. The
                // command reads DateGrouping at run time in any case.
                OnPropertyChanged(nameof(ChangeDateCommandRadio));
                OnPropertyChanged();
            }
        }
        
        bool _isDateSelected = false;
        public bool IsDateSelected { get => _isDateSelected; set
            {
                if (_isDateSelected == value)
                    return;
                _isDateSelected = value;    
                OnPropertyChanged();
            }
        }
        
        /// <summary>
        /// Starts as GRANEL until a caller sets another type.
        /// </summary>
        string _type = "GRANEL";
 public string Type { get => _type;
     set
     {
         if (string.Equals(_type,value,System.StringComparison.Ordinal))
             return;
         _type = value;
         OnPropertyChanged();
     }
 }
        
        string _status;
        public string Status { get => _status;
            set
            {
                if (string.Equals(_status,value,System.StringComparison.Ordinal))
                    return;
                _status = value;
                OnPropertyChanged();
            }
        }
        #endregion
        #region Command
        public ICommand ChangeDateCommandRadio => new DelegateCommand((() => {  ChangeDate?.Invoke(DateGrouping); }));
        #endregion
    }
}
