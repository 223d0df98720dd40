using System.Text.RegularExpressions;
using PropertyChanged;

namespace Domain.Base.ValueObjects
{
    /// <summary>
    /// An e-mail typed by the user; Validate marks it invalid unless it has the form name@domain.ext.
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public class Email
    {
        public string Value { get; set; }

        public bool IsValid { get; private set; } = true;

        public void Validate()
        {
            IsValid = !string.IsNullOrWhiteSpace(Value) && Regex.IsMatch(Value.Trim(), @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }

        public string GetValue() => Value?.Trim();
    }
}
