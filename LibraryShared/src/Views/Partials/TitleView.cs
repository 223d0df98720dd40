using FFImageLoading.Svg.Forms;
using LibraryShared.Classes.Extensions;
using Xamarin.Forms;

namespace LibraryShared.Views.Partials
{
    /// <summary>
    /// Page heading: the icon named by Image (an embedded resource id) beside the Text.
    /// </summary>
    public class TitleView : ContentView
    {
        public static readonly BindableProperty ImageProperty = BindableProperty.Create(nameof(Image), typeof(string), typeof(TitleView),
            propertyChanged: (bindable, oldValue, newValue) => ((TitleView)bindable)._icon.Source = (ImageSource)new ImageResourceExtension { Source = (string)newValue }.ProvideValue(null));

        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(TitleView),
            propertyChanged: (bindable, oldValue, newValue) => ((TitleView)bindable)._title.Text = (string)newValue);

        private readonly SvgCachedImage _icon = new SvgCachedImage { HeightRequest = 20, WidthRequest = 20 };
        private readonly Label _title = new Label { VerticalOptions = LayoutOptions.Center };

        public string Image
        {
            get => (string)GetValue(ImageProperty);
            set => SetValue(ImageProperty, value);
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public TitleView()
        {
            _title.SetDynamicResource(StyleProperty, "TitleStyle");
            Content = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { _icon, _title } };
        }
    }
}
