/*
 * Clamps the numeric text of an Entry when it loses focus. The Unfocused handler, subscribed in
 * OnAttachedTo, passes the text to RoundValue. RoundValue turns both '.' and ',' into the
 * culture's currency decimal separator, parses the result, limits it to MinimumValue and
 * MaximumValue and writes it back in current-culture format. Text that does not parse comes back
 * with only its separators replaced.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace LibraryShared.Behaviors
{
    public class RoundNumberToAllowedRange : Behavior<Entry>
    {
        private readonly BindableProperty MinimumValueProperty =
            BindableProperty.Create(
                "MinimumValue",
                typeof(double),
                typeof(RoundNumberToAllowedRange),
                double.MinValue,
                BindingMode.OneWay);

        public double MinimumValue
        {
            get => (double)GetValue(MinimumValueProperty);
            // Writes the value and raises a change notification only when the value actually
            // differs.
            set
            {
                if (MinimumValue != value)
                {
                    SetValue(MinimumValueProperty, value);
                    OnPropertyChanged();
                }
            }
        }

        private readonly BindableProperty MaximumValueProperty =
            BindableProperty.Create(
                "MaximumValue",
                typeof(double),
                typeof(RoundNumberToAllowedRange),
                double.MaxValue,
                BindingMode.OneWay);

        public double MaximumValue
        {
            get => (double)GetValue(MaximumValueProperty);
            set
            {
                if (MaximumValue != value)
                {
                    SetValue(MaximumValueProperty, value);
                    OnPropertyChanged();
                }
            }
        }

        protected override void OnAttachedTo(Entry bindable)
        {
            base.OnAttachedTo(bindable);
            // Unsubscribing in OnDetachingFrom keeps the rounding tied to the time this behavior
            // stays attached.
            bindable.Unfocused += Bindable_Unfocused;
        }

        protected override void OnDetachingFrom(Entry bindable)
        {
            base.OnDetachingFrom(bindable);
            bindable.Unfocused -= Bindable_Unfocused;
        }

        private void Bindable_Unfocused(object sender, FocusEventArgs e)
        {
            // Null or empty text is left untouched, so a cleared field stays empty.
            if (!string.IsNullOrEmpty(((Entry)sender).Text))
            {
                ((Entry)sender).Text = RoundValue(((Entry)sender).Text, MinimumValue, MaximumValue);
            }
        }

        private string RoundValue(string value, double min, double max)
        {
            string decimalSeparator = NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator;

            value = value.Replace(".", ",").Replace(",", decimalSeparator);
            if (double.TryParse(value, out double result))
            {
                if (result < min) { result = min; }
                // The upper bound applies only when it is above the lower one. With min 0 and max
                // 0, 7 stays 7; with min 1 and max 5, 7 becomes 5.
                if (max > min && result > max) { result = max; }

                value = result.ToString(CultureInfo.CurrentCulture);
            }

            return value;
        }
    }
}
