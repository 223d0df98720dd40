using System.Windows.Input;
using FFImageLoading.Svg.Forms;
using LibraryShared.Classes.Extensions;
using Xamarin.Forms;

namespace LibraryShared.Views.Partials.Selects
{
    /// <summary>
    /// Selector row: icon, Title and the SelectedValue text; tapping it runs Command with
    /// CommandParammeter.
    /// </summary>
    public class SelectGenericView : ContentView
    {
        public static readonly BindableProperty IconProperty = BindableProperty.Create(nameof(Icon), typeof(string), typeof(SelectGenericView),
            propertyChanged: (bindable, oldValue, newValue) => ((SelectGenericView)bindable)._icon.Source = (ImageSource)new ImageResourceExtension { Source = (string)newValue }.ProvideValue(null));

        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(SelectGenericView),
            propertyChanged: (bindable, oldValue, newValue) => ((SelectGenericView)bindable)._title.Text = (string)newValue);

        public static readonly BindableProperty TitleTextColorProperty = BindableProperty.Create(nameof(TitleTextColor), typeof(Color), typeof(SelectGenericView), Color.Default,
            propertyChanged: (bindable, oldValue, newValue) => ((SelectGenericView)bindable)._title.TextColor = (Color)newValue);

        public static readonly BindableProperty SelectedValueProperty = BindableProperty.Create(nameof(SelectedValue), typeof(object), typeof(SelectGenericView),
            propertyChanged: (bindable, oldValue, newValue) => ((SelectGenericView)bindable)._value.Text = newValue?.ToString() ?? "Seleccionar");

        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(SelectGenericView));

        public static readonly BindableProperty CommandParammeterProperty = BindableProperty.Create(nameof(CommandParammeter), typeof(object), typeof(SelectGenericView));

        private readonly SvgCachedImage _icon = new SvgCachedImage { HeightRequest = 20, WidthRequest = 20 };
        private readonly Label _title = new Label();
        private readonly Label _value = new Label { Text = "Seleccionar" };

        public string Icon
        {
            get => (string)GetValue(IconProperty);
            set => SetValue(IconProperty, value);
        }

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public Color TitleTextColor
        {
            get => (Color)GetValue(TitleTextColorProperty);
            set => SetValue(TitleTextColorProperty, value);
        }

        public object SelectedValue
        {
            get => GetValue(SelectedValueProperty);
            set => SetValue(SelectedValueProperty, value);
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public object CommandParammeter
        {
            get => GetValue(CommandParammeterProperty);
            set => SetValue(CommandParammeterProperty, value);
        }

        public SelectGenericView()
        {
            _title.SetDynamicResource(StyleProperty, "MainStyle");
            _value.SetDynamicResource(StyleProperty, "DescriptionStyle");
            var arrow = new SvgCachedImage { HeightRequest = 10, Source = (ImageSource)new ImageResourceExtension { Source = "Shared.arrow-right-gray" }.ProvideValue(null) };
            var tap = new TapGestureRecognizer();
            tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(Command), source: this));
            tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(nameof(CommandParammeter), source: this));
            var layout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { _icon, new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand, Children = { _title, _value } }, arrow }
            };
            layout.GestureRecognizers.Add(tap);
            Content = layout;
        }
    }
}
