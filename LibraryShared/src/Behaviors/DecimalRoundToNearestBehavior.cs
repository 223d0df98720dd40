/*
 * Rounds the number typed in an Entry when the entry loses focus. OnAttachedTo subscribes the
 * Unfocused handler and OnDetachingFrom removes it. The handler parses the text, rounds its
 * fraction to the nearest multiple of DecimalRestriction hundredths, and writes the result back.
 */
using System;
using Xamarin.Forms;

namespace LibraryShared.Behaviors
{
    public class DecimalRoundToNearestBehavior : Behavior<Entry>
    {
        /// <summary>
        /// Two-way bindable backing store for DecimalRestriction; the default of 1 means steps of
        /// 0.01.
        /// </summary>
        readonly BindableProperty DecimalRestrictionProperty =
            BindableProperty.Create(
                propertyName: "DecimalRestriction",
                returnType: typeof(int),
                declaringType: typeof(DecimalRoundToNearestBehavior),
                defaultValue: 1,
                defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// Property to restrict the Decimal Round to the nearest value selected
        /// </summary>
        public int DecimalRestriction
        {
            get => (int)GetValue(DecimalRestrictionProperty);
            set
            {
                // PropertyChanged is raised only when the value actually changes.
                if (DecimalRestriction != value)
                {
                    SetValue(DecimalRestrictionProperty, value);
                    OnPropertyChanged();
                }
            }
        }

        protected override void OnAttachedTo(Entry bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.Unfocused += Bindable_Unfocused;
        }

        protected override void OnDetachingFrom(Entry bindable)
        {
            base.OnDetachingFrom(bindable);
            bindable.Unfocused -= Bindable_Unfocused;
        }

        void Bindable_Unfocused(object sender, FocusEventArgs e)
        {
            var entry = (Entry)sender;

            // Empty text is left as is, and so is text that is not numeric.
            if (!string.IsNullOrEmpty(entry.Text))
            {
                decimal price;
                try
                {
                    // Two decimals are fixed here. Convert.ToDecimal inside DecimalRound throws
                    // FormatException for text that is not a number, which is caught below.
                    price = DecimalRound(DecimalRestriction, 2, entry.Text);
                }
                catch (FormatException)
                {
                    return;
                }

                entry.Text = price.ToString();
            }
        }

        // FORMULA => R * Math.Ceiling(WHOLE/R)
        // R = a given amount to round by
        // WHOLE = the number, typically decimal, to be rounded
        private decimal DecimalRound(int restriction, int decimalQuantity, string value)
        {
            string decimalSeparator = System.Globalization.NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator;
            decimal powCalc = (decimal)Math.Pow(10, decimalQuantity);
            int restrictionLength = restriction.ToString().Length;

            // Both '.' and ',' become the current culture's separator, so '12.5' and '12,5' parse
            // alike.
            value = value.Replace(".", ",").Replace(",", decimalSeparator);

            decimal total = Math.Round(Convert.ToDecimal(value), decimalQuantity);
            decimal integer = Math.Floor(total);
            decimal partialValue = total - integer;

            // Step size in units: restriction 5 with two decimals gives 5/100 = 0.05. When
            // restriction has more digits than decimalQuantity, the divisor is 10 to that digit
            // count instead.
            decimal iterationCalc = (decimal)restriction / ((restrictionLength > decimalQuantity) ? (decimal)Math.Pow(10, restrictionLength) : powCalc);
            decimal precalc = powCalc / restriction;

            int floorDecimal = (int)Math.Floor(precalc);
            // Steps in one unit, rounded up, so the loop can reach a step at or past 1.
            int iterationRestriction = (precalc - floorDecimal > decimal.Zero) ? floorDecimal + 1 : floorDecimal;

            for (int i = 0; i <= iterationRestriction; i++)
            {
                decimal minRange = iterationCalc * i;
                decimal maxRange = minRange + (iterationCalc / 2);

                // Takes the first step whose midpoint lies above the fraction, so halves round up.
                // With step 0.05, fraction 0.37 stops at i=7 (0.35) and 0.38 stops at i=8 (0.40).
                // A midpoint past 1 also ends the loop, so the fraction can become 1 and carry
                // into the integer part.
                if ((partialValue < maxRange) || (maxRange > decimal.One))
                {
                    partialValue = minRange;
                    break;
                }
            }

            return integer + partialValue;
        }
    }
}
