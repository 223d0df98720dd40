/*
 * Plain data holder for one product line in an order, with computed display texts and three
 * commands. The commands only raise the Edit, Delete and ChangeDeliveryDate events, carrying this
 * instance. It implements no change notification, so bindings see values as they were when read,
 * not later assignments.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Common.Cemento.Enum;
using Domain.Cemento.Response.NoveltyAlerts;
using Prism.Commands;

namespace LibraryShared.Cement.ViewModels.Domain
{
    public class ProductViewModel
    {
        public delegate Task ProductDelegate(ProductViewModel sender);
        public event ProductDelegate Edit;
        public event ProductDelegate Delete;
        public event ProductDelegate ChangeDeliveryDate;

        public string ProductName { get; set; }
        public string CementType { get; set; }
        public string Presentation { get; set; }
        public long Quantity { get; set; }
        public string TotalPrice { get; set; }
        public string TotalDownload { get; set; }
        public string UnitPrice { get; set; }
        public int Position { get; set; }
        public int Id { get; set; }
        public DateTime? DeliveryDate { get; set; }
        public string ProductType { get; set; }
        public string DateToShowLabel { get; set; }
        public bool IsDeliveryType { get; set; }
        public AlertMessageModel NoveltyAlertMessage { get; set; }
        public ObservableCollection<ComboViewModel> Combo { get; set; }
        public bool IsCombo { get; set; }
        public bool IsWeber { get; set; }

        /// <summary>
        /// With a date, this gives a two-digit day, the current culture's abbreviated month name
        /// and a four-digit year. A null date gives the fixed text "Pendiente por agendar".
        /// </summary>
        public string DateToShow =>
            DeliveryDate != null ? $"{DeliveryDate:dd MMM yyyy}" : "Pendiente por agendar";

        /// <summary>
        /// Id 7 gives "Producto No. 7".
        /// </summary>
        public string PorductNumber => $"Producto No. {Id}";

        /// <summary>
        /// Presentation is shown only when neither IsCombo nor IsWeber is set. For example, IsCombo
        /// true hides it regardless of IsWeber.
        /// </summary>
        public bool ShowPresentation => !IsCombo && !IsWeber;

        public ICommand EditProductCommand
        {
            // A new command per read; with no Edit subscriber, executing it does nothing. The
            // handler's Task is not awaited.
            get => new DelegateCommand(() => Edit?.Invoke(this));
        }

        public ICommand DeleteProductCommand
        {
            get => new DelegateCommand(() => Delete?.Invoke(this));
        }

        public ICommand ChangeDeliveryDateProductCommand
        {
            get => new DelegateCommand(() => ChangeDeliveryDate?.Invoke(this));
        }
    }
}
