using FFImageLoading.Svg.Forms;
using LibraryShared.Classes.Extensions;
using Xamarin.Forms;

namespace LibraryShared.Views.Partials.Selects
{
    /// <summary>
    /// Shows the selected project (Account); tapping it runs the page's SelectOptionCommand.
    /// </summary>
    public class SelectProjectView : ContentView
    {
        public static readonly BindableProperty AccountProperty = BindableProperty.Create(nameof(Account), typeof(object), typeof(SelectProjectView),
            propertyChanged: (bindable, oldValue, newValue) => ((SelectProjectView)bindable)._account.Text = newValue?.ToString() ?? "Selecciona un proyecto");

        private readonly Label _account = new Label { Text = "Selecciona un proyecto" };

        public object Account
        {
            get => GetValue(AccountProperty);
            set => SetValue(AccountProperty, value);
        }

        public SelectProjectView()
        {
            _account.SetDynamicResource(StyleProperty, "DescriptionStyle");
            var icon = new SvgCachedImage { HeightRequest = 20, WidthRequest = 20, Source = (ImageSource)new ImageResourceExtension { Source = "Shared.project" }.ProvideValue(null) };
            var tap = new TapGestureRecognizer();
            tap.SetBinding(TapGestureRecognizer.CommandProperty, "SelectOptionCommand");
            var layout = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { icon, _account } };
            layout.GestureRecognizers.Add(tap);
            Content = new Frame { Content = layout };
        }
    }
}
