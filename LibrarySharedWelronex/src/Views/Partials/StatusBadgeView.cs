using Xamarin.Forms;

namespace LibraryShared.Welronex.Views.Partials
{
    /// <summary>
    /// Badge with the state of an order (Text).
    /// </summary>
    public class StatusBadgeView : ContentView
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(StatusBadgeView),
            propertyChanged: (bindable, oldValue, newValue) => ((StatusBadgeView)bindable)._text.Text = (string)newValue);

        private readonly Label _text = new Label { HorizontalTextAlignment = TextAlignment.Center };

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public StatusBadgeView()
        {
            _text.SetDynamicResource(StyleProperty, "MainStyle");
            var badge = new Frame { Content = _text };
            badge.SetDynamicResource(StyleProperty, "BadgeStyle");
            Content = badge;
        }
    }
}
