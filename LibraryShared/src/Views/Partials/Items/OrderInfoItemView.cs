using FFImageLoading.Svg.Forms;
using LibraryShared.Classes.Extensions;
using Xamarin.Forms;

namespace LibraryShared.Views.Partials.Items
{
    /// <summary>
    /// Detail row: icon, caption (Text) and its value (Description).
    /// </summary>
    public class OrderInfoItemView : ContentView
    {
        public static readonly BindableProperty IconProperty = BindableProperty.Create(nameof(Icon), typeof(string), typeof(OrderInfoItemView),
            propertyChanged: (bindable, oldValue, newValue) => ((OrderInfoItemView)bindable)._icon.Source = (ImageSource)new ImageResourceExtension { Source = (string)newValue }.ProvideValue(null));

        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(OrderInfoItemView),
            propertyChanged: (bindable, oldValue, newValue) => ((OrderInfoItemView)bindable)._text.Text = (string)newValue);

        public static readonly BindableProperty DescriptionProperty = BindableProperty.Create(nameof(Description), typeof(string), typeof(OrderInfoItemView),
            propertyChanged: (bindable, oldValue, newValue) => ((OrderInfoItemView)bindable)._description.Text = (string)newValue);

        private readonly SvgCachedImage _icon = new SvgCachedImage { HeightRequest = 20, WidthRequest = 20 };
        private readonly Label _text = new Label();
        private readonly Label _description = new Label { HorizontalOptions = LayoutOptions.EndAndExpand };

        public string Icon
        {
            get => (string)GetValue(IconProperty);
            set => SetValue(IconProperty, value);
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public string Description
        {
            get => (string)GetValue(DescriptionProperty);
            set => SetValue(DescriptionProperty, value);
        }

        public OrderInfoItemView()
        {
            _text.SetDynamicResource(StyleProperty, "MainStyle");
            _description.SetDynamicResource(StyleProperty, "DescriptionStyle");
            Content = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { _icon, _text, _description } };
        }
    }
}
