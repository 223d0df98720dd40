/*
 * Card showing a dispatch date and a status icon for a sack or bulk load. DateType is translated
 * into SelectedDateType, with SACO becoming SACK and GRANEL becoming BULK. Setting SelectedDate
 * reformats the date label. Each DateStatus change picks an alert icon when the status is the
 * string False and a green one otherwise. Because the icon reads SelectedDateType, DateType should
 * be set before DateStatus, or the sack icon is used as a fallback. Notifications for DateType and
 * SelectedDate are handled in the override rather than passed to the base.
 */
using FFImageLoading.Svg.Forms;
using LibraryShared.Classes.Extensions;
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LibraryShared.Cement.Views.Partials.Cards
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DateConflictCardView : ContentView
    {
        /// <summary>
        /// Changes run OnStatusChanged, which picks the icon; the value is compared against the
        /// text False, not parsed as a boolean.
        /// </summary>
        public static readonly BindableProperty DateStatusProperty = BindableProperty.Create(
           propertyName: "DateStatus",
           returnType: typeof(string),
           declaringType: typeof(DateConflictCardView),
           defaultValue: string.Empty,
           defaultBindingMode: BindingMode.OneWay,
           propertyChanged: OnStatusChanged);

        /// <summary>
        /// Two-way with no change callback; the date label is refreshed through OnPropertyChanged
        /// under the name SelectedDate instead.
        /// </summary>
        public static readonly BindableProperty SelectedDateProperty = BindableProperty.Create(
        propertyName: "SelectedDate",
            returnType: typeof(Domain.Response.MinimumOrder.VehicleGroupingResponseModel),
            declaringType: typeof(DateConflictCardView),
            defaultValue: null,
            defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// Two-way; its changes reach OnPropertyChanged, which maps the value onto SelectedDateType
        /// for icon selection.
        /// </summary>
        public static readonly BindableProperty DateTypeProperty = BindableProperty.Create(
          propertyName: "DateType",
             returnType: typeof(string),
             declaringType: typeof(DateConflictCardView),
             defaultValue: string.Empty,
             defaultBindingMode: BindingMode.TwoWay);

        public enum DateStatusEnum
        {
            Default,
            CONFLICT,
            VALID
        }

        /// <summary>
        /// Resource names of embedded SVG icons, loaded from the assembly that holds
        /// ImageResourceExtension; alert and green variants exist for both load types.
        /// </summary>
        private readonly string BULK_ALERT = "LibraryShared.Resources.Images.Cement.MinOrder.icon-granel-alerta.svg";
        private readonly string BULK_GREEN = "LibraryShared.Resources.Images.Cement.MinOrder.icon-granel-green.svg";
        private readonly string SACK_ALERT = "LibraryShared.Resources.Images.Cement.MinOrder.icon-saco-alerta.svg";
        private readonly string SACK_GREEN = "LibraryShared.Resources.Images.Cement.MinOrder.icon-sak-green.svg";

        public string DateStatus
        {
            get => (string)GetValue(DateStatusProperty);

            set
            {
                // An ordinal comparison skips SetValue and the extra notification when the text is
                // unchanged.
                if (string.Equals(DateStatus, value, StringComparison.Ordinal)) return;
                SetValue(DateStatusProperty, value);
                OnPropertyChanged();
            }
        }

        public Domain.Response.MinimumOrder.VehicleGroupingResponseModel SelectedDate
        {
            get => (Domain.Response.MinimumOrder.VehicleGroupingResponseModel)GetValue(SelectedDateProperty);

            set
            {
                if (object.Equals(SelectedDate, value)) return;
                SetValue(SelectedDateProperty, value);
                OnPropertyChanged();
            }
        }

        public string DateType
        {
            get => (string)GetValue(DateTypeProperty);

            set
            {
                if (string.Equals(DateType, value, StringComparison.Ordinal)) return;
                SetValue(DateTypeProperty, value);
                OnPropertyChanged();
            }
        }

        string _selectedDateType;
        /// <summary>
        /// Plain field-backed property, not bindable. It stays null until DateType is SACO or
        /// GRANEL, and other DateType values leave its previous value in place.
        /// </summary>
        public string SelectedDateType
        {
            get => _selectedDateType;

            set
            {
                if (string.Equals(_selectedDateType, value, StringComparison.Ordinal)) return;
                _selectedDateType = value;
                OnPropertyChanged();
            }
        }

        public DateConflictCardView()
        {
            InitializeComponent();
        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            switch (propertyName)
            {
                case "DateType":
                    // Example: DateType GRANEL sets SelectedDateType to BULK, while a value such
                    // as saco in lower case matches neither check.
                    if (DateType == "SACO")
                    {
                        SelectedDateType = "SACK";
                    }

                    if (DateType == "GRANEL")
                    {
                        SelectedDateType = "BULK";
                    }
                    break;

                case "SelectedDate":
                    // es-CO fixes both parsing and output, so DispatchDate is read with day before
                    // month and printed as day plus abbreviated Spanish month name.
                    var _cultureInformation = new System.Globalization.CultureInfo("es-CO");
                    // SelectedDate must be non-null and its DispatchDate must parse under es-CO,
                    // or the label is cleared.
                    if (SelectedDate != null && DateTime.TryParse(SelectedDate.DispatchDate, _cultureInformation, System.Globalization.DateTimeStyles.None, out var dispatchDate))
                        date.Text = dispatchDate.ToString("dd MMM", _cultureInformation);
                    else
                        date.Text = string.Empty;
                    break;

                default:
                    base.OnPropertyChanged(propertyName);
                    break;
            }
        }

        private static void OnStatusChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var _this = (DateConflictCardView)bindable;

            // Compares object references, so it returns early only when both values are the same
            // string instance.
            if (oldValue == newValue) { return; }

            // Any status other than exactly False, including empty or null, selects a green icon.
            if ((string)newValue == "False")
            {
                // An unset or unrecognised SelectedDateType falls back to the sack icon in both
                // branches.
                if (_this.SelectedDateType == "SACK")
                {
                    _this.icon.Source = SvgImageSource.FromResource(_this.SACK_ALERT, typeof(LibraryShared.Classes.Extensions.ImageResourceExtension).GetTypeInfo().Assembly);
                }
                else if (_this.SelectedDateType == "BULK")
                {
                    _this.icon.Source = SvgImageSource.FromResource(_this.BULK_ALERT, typeof(LibraryShared.Classes.Extensions.ImageResourceExtension).GetTypeInfo().Assembly);
                }
                else _this.icon.Source = SvgImageSource.FromResource(_this.SACK_ALERT, typeof(LibraryShared.Classes.Extensions.ImageResourceExtension).GetTypeInfo().Assembly);
            }
            else
            {
                if (_this.SelectedDateType == "SACK")
                {
                    _this.icon.Source = SvgImageSource.FromResource(_this.SACK_GREEN, typeof(LibraryShared.Classes.Extensions.ImageResourceExtension).GetTypeInfo().Assembly);
                }
                else if (_this.SelectedDateType == "BULK")
                {
                    _this.icon.Source = SvgImageSource.FromResource(_this.BULK_GREEN, typeof(LibraryShared.Classes.Extensions.ImageResourceExtension).GetTypeInfo().Assembly);
                }
                else _this.icon.Source = SvgImageSource.FromResource(_this.SACK_GREEN, typeof(LibraryShared.Classes.Extensions.ImageResourceExtension).GetTypeInfo().Assembly);
            }
        }
    }
}
