// Stand-in for Xamarin.CommunityToolkit: XCT.Init, the toolkit's xmlns, the corner radius effect, AsyncCommand and
// the value converters the pages use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

[assembly: XmlnsDefinition("http://xamarin.com/schemas/2020/toolkit", "Xamarin.CommunityToolkit.UI.Views")]
[assembly: XmlnsDefinition("http://xamarin.com/schemas/2020/toolkit", "Xamarin.CommunityToolkit.Converters")]

namespace Xamarin.CommunityToolkit.Helpers
{
    public static class XCT
    {
        /// <summary>Called at start-up so this assembly (and its xmlns) is loaded before any page uses it.</summary>
        public static void Init()
        {
        }
    }
}

namespace Xamarin.CommunityToolkit.Effects
{
    public static class CornerRadiusEffect
    {
        /// <summary>Rounds the corners of the view it is set on (a platform effect: nothing to draw here).</summary>
        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.CreateAttached("CornerRadius", typeof(CornerRadius), typeof(CornerRadiusEffect), default(CornerRadius));
    }
}

namespace Xamarin.CommunityToolkit.ObjectModel
{
    public class AsyncCommand : ICommand
    {
        readonly Func<Task> _execute;

        public AsyncCommand(Func<Task> execute) => _execute = execute;

        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter) => true;

        public async void Execute(object parameter) => await _execute();
    }
}

namespace Xamarin.CommunityToolkit.Converters
{
    public class IsNullOrEmptyConverter : IValueConverter
    {
        internal static bool IsEmpty(object value) => value is string text ? string.IsNullOrWhiteSpace(text) : value == null;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => IsEmpty(value);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    public class IsNotNullOrEmptyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => !IsNullOrEmptyConverter.IsEmpty(value);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    public class InvertedBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => !(value is bool b && b);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => !(value is bool b && b);
    }

    /// <summary>Chains the converters it holds (the XAML children), each one's output feeding the next.</summary>
    public class MultiConverter : List<IValueConverter>, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            this.Aggregate(value, (current, converter) => converter.Convert(current, targetType, parameter, culture));

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
