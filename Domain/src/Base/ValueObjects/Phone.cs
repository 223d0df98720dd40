using System.Text.RegularExpressions;
using PropertyChanged;

namespace Domain.Base.ValueObjects
{
    /// <summary>
    /// A phone number typed by the user; Validate marks it invalid unless it has 7 to 10 digits.
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public class Phone
    {
        public string Value { get; set; }

        public bool IsValid { get; private set; } = true;

        public void Validate()
        {
            IsValid = !string.IsNullOrWhiteSpace(Value) && Regex.IsMatch(Value.Trim(), @"^\d{7,10}$");
        }

        public string GetValue() => Value?.Trim();
    }
}
