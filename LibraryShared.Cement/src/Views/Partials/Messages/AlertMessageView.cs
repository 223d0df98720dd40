using FFImageLoading.Svg.Forms;
using LibraryShared.Classes.Extensions;
using Xamarin.Forms;

namespace LibraryShared.Cement.Views.Partials.Messages
{
    /// <summary>
    /// Banner that shows Message beside the information icon. Warning, the only MessageType the
    /// callers use, draws the frame and the text in OrangeColor.
    /// </summary>
    public class AlertMessageView : ContentView
    {
        public enum MessageTypeEnum
        {
            Warning
        }

        public static readonly BindableProperty MessageProperty = BindableProperty.Create(nameof(Message), typeof(string), typeof(AlertMessageView),
            propertyChanged: (bindable, oldValue, newValue) => ((AlertMessageView)bindable)._message.Text = (string)newValue);

        public static readonly BindableProperty MessageTypeProperty = BindableProperty.Create(nameof(MessageType), typeof(MessageTypeEnum), typeof(AlertMessageView), MessageTypeEnum.Warning);

        private readonly Label _message = new Label { VerticalOptions = LayoutOptions.Center };

        public string Message
        {
            get => (string)GetValue(MessageProperty);
            set => SetValue(MessageProperty, value);
        }

        public MessageTypeEnum MessageType
        {
            get => (MessageTypeEnum)GetValue(MessageTypeProperty);
            set => SetValue(MessageTypeProperty, value);
        }

        public AlertMessageView()
        {
            _message.SetDynamicResource(StyleProperty, "DescriptionStyle");
            _message.SetDynamicResource(Label.TextColorProperty, "OrangeColor");
            var icon = new SvgCachedImage { HeightRequest = 25, WidthRequest = 25, Source = (ImageSource)new ImageResourceExtension { Source = "Cement.info-icon" }.ProvideValue(null) };
            var frame = new Frame { Padding = new Thickness(10), HasShadow = false, Content = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { icon, _message } } };
            frame.SetDynamicResource(Frame.BorderColorProperty, "OrangeColor");
            Content = frame;
        }
    }
}
