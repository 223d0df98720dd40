// Stand-in for XamForms.Controls.Calendar: a month calendar whose selectable days are buttons with the day number
// (a tap sets SelectedDate and runs DateCommand with it); days that cannot be chosen are plain labels.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace XamForms.Controls
{
    public class SpecialDate
    {
        public SpecialDate(DateTime date) => Date = date;

        public DateTime Date { get; set; }

        public bool Selectable { get; set; }
    }

    public class Calendar : StackLayout
    {
        static readonly string[] MonthNames = { "Enero", "Febrero", "Marzo", "Abril", "Mayo", "Junio", "Julio", "Agosto", "Septiembre", "Octubre", "Noviembre", "Diciembre" };

        public static readonly BindableProperty SpecialDatesProperty = BindableProperty.Create(nameof(SpecialDates), typeof(ICollection<SpecialDate>), typeof(Calendar),
            propertyChanged: (b, o, n) => ((Calendar)b).OnSpecialDatesChanged(o as INotifyCollectionChanged, n as INotifyCollectionChanged));

        public static readonly BindableProperty MinDateProperty = BindableProperty.Create(nameof(MinDate), typeof(DateTime?), typeof(Calendar),
            propertyChanged: (b, o, n) => ((Calendar)b).Refresh());

        public static readonly BindableProperty MaxDateProperty = BindableProperty.Create(nameof(MaxDate), typeof(DateTime?), typeof(Calendar),
            propertyChanged: (b, o, n) => ((Calendar)b).Refresh());

        /// <summary>When true only the selectable special dates can be chosen.</summary>
        public static readonly BindableProperty DisableAllDatesProperty = BindableProperty.Create(nameof(DisableAllDates), typeof(bool), typeof(Calendar), false,
            propertyChanged: (b, o, n) => ((Calendar)b).Refresh());

        public static readonly BindableProperty SelectedDateProperty = BindableProperty.Create(nameof(SelectedDate), typeof(DateTime?), typeof(Calendar),
            defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty DateCommandProperty = BindableProperty.Create(nameof(DateCommand), typeof(ICommand), typeof(Calendar));

        DateTime _month;
        bool _refreshQueued;

        public Calendar() => Refresh();

        public ICollection<SpecialDate> SpecialDates
        {
            get => (ICollection<SpecialDate>)GetValue(SpecialDatesProperty);
            set => SetValue(SpecialDatesProperty, value);
        }

        public DateTime? MinDate
        {
            get => (DateTime?)GetValue(MinDateProperty);
            set => SetValue(MinDateProperty, value);
        }

        public DateTime? MaxDate
        {
            get => (DateTime?)GetValue(MaxDateProperty);
            set => SetValue(MaxDateProperty, value);
        }

        public bool DisableAllDates
        {
            get => (bool)GetValue(DisableAllDatesProperty);
            set => SetValue(DisableAllDatesProperty, value);
        }

        public DateTime? SelectedDate
        {
            get => (DateTime?)GetValue(SelectedDateProperty);
            set => SetValue(SelectedDateProperty, value);
        }

        public ICommand DateCommand
        {
            get => (ICommand)GetValue(DateCommandProperty);
            set => SetValue(DateCommandProperty, value);
        }

        void OnSpecialDatesChanged(INotifyCollectionChanged oldDates, INotifyCollectionChanged dates)
        {
            if (oldDates != null)
                oldDates.CollectionChanged -= OnDatesCollectionChanged;
            if (dates != null)
                dates.CollectionChanged += OnDatesCollectionChanged;
            Refresh();
        }

        void OnDatesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => Refresh();

        /// <summary>Redraws once on the main loop, however many changes arrive before it runs.</summary>
        void Refresh()
        {
            if (_refreshQueued)
                return;
            _refreshQueued = true;
            Device.BeginInvokeOnMainThread(() =>
            {
                _refreshQueued = false;
                Build();
            });
        }

        bool IsSelectable(DateTime day)
        {
            if ((MinDate.HasValue && day < MinDate.Value.Date) || (MaxDate.HasValue && day > MaxDate.Value.Date))
                return false;
            var special = SpecialDates?.FirstOrDefault(d => d.Date.Date == day);
            return special != null ? special.Selectable : !DisableAllDates;
        }

        void ShowMonth(int offset)
        {
            _month = _month.AddMonths(offset);
            Build();
        }

        void Build()
        {
            if (_month == default)
            {
                var start = SelectedDate ?? (MinDate > DateTime.Today ? MinDate.Value : DateTime.Today);
                _month = new DateTime(start.Year, start.Month, 1);
            }

            var previous = new Button { Text = "<" };
            previous.Clicked += (s, e) => ShowMonth(-1);
            var next = new Button { Text = ">" };
            next.Clicked += (s, e) => ShowMonth(1);
            var title = new Label { Text = $"{MonthNames[_month.Month - 1]} {_month.Year}", HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.Center };

            var days = new Grid { ColumnSpacing = 0, RowSpacing = 0 };
            for (var column = 0; column < 7; column++)
                days.ColumnDefinitions.Add(new ColumnDefinition());
            // Weeks start on Monday.
            var cell = ((int)_month.DayOfWeek + 6) % 7;
            for (var day = _month; day.Month == _month.Month; day = day.AddDays(1), cell++)
            {
                View view;
                if (IsSelectable(day))
                {
                    var date = day;
                    var button = new Button { Text = day.Day.ToString() };
                    button.Clicked += (s, e) => OnDateClicked(date);
                    view = button;
                }
                else
                    view = new Label { Text = day.Day.ToString(), HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center, Opacity = 0.4 };
                days.Children.Add(view, cell % 7, cell / 7);
            }

            Children.Clear();
            Children.Add(new StackLayout { Orientation = StackOrientation.Horizontal, Children = { previous, title, next } });
            Children.Add(days);
        }

        void OnDateClicked(DateTime date)
        {
            SelectedDate = date;
            if (DateCommand?.CanExecute(date) == true)
                DateCommand.Execute(date);
        }
    }
}
