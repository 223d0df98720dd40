using FFImageLoading.Svg.Forms;
using LibraryShared.Classes.Extensions;
using Xamarin.Forms;

namespace LibraryShared.Views.Partials.Cards
{
    /// <summary>
    /// Empty-state card that shows Message beside the information icon.
    /// </summary>
    public class CardNotFoundView : ContentView
    {
        public static readonly BindableProperty MessageProperty = BindableProperty.Create(nameof(Message), typeof(string), typeof(CardNotFoundView),
            propertyChanged: (bindable, oldValue, newValue) => ((CardNotFoundView)bindable)._message.Text = (string)newValue);

        private readonly Label _message = new Label { HorizontalTextAlignment = TextAlignment.Center };

        public string Message
        {
            get => (string)GetValue(MessageProperty);
            set => SetValue(MessageProperty, value);
        }

        public CardNotFoundView()
        {
            _message.SetDynamicResource(StyleProperty, "DescriptionStyle");
            var icon = new SvgCachedImage { HeightRequest = 40, Source = (ImageSource)new ImageResourceExtension { Source = "Cement.info-icon" }.ProvideValue(null) };
            Content = new Frame { Content = new StackLayout { Children = { icon, _message } } };
        }
    }
}
