using System.Windows.Input;
using FFImageLoading.Svg.Forms;
using LibraryShared.Classes.Extensions;
using Xamarin.Forms;

namespace LibraryShared.Views.Partials.Cards
{
    /// <summary>
    /// Menu card: an icon and a caption; tapping the card runs Command.
    /// </summary>
    public class CardView : ContentView
    {
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(CardView));

        public static readonly BindableProperty ImageProperty = BindableProperty.Create(nameof(Image), typeof(string), typeof(CardView),
            propertyChanged: (bindable, oldValue, newValue) => ((CardView)bindable)._icon.Source = (ImageSource)new ImageResourceExtension { Source = (string)newValue }.ProvideValue(null));

        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(CardView),
            propertyChanged: (bindable, oldValue, newValue) => ((CardView)bindable)._text.Text = (string)newValue);

        private readonly SvgCachedImage _icon = new SvgCachedImage { HeightRequest = 40 };
        private readonly Label _text = new Label { HorizontalTextAlignment = TextAlignment.Center };

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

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

        public CardView()
        {
            _text.SetDynamicResource(StyleProperty, "SubTitleStyle");
            var tap = new TapGestureRecognizer();
            tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(Command), source: this));
            var frame = new Frame { Content = new StackLayout { Children = { _icon, _text } } };
            frame.GestureRecognizers.Add(tap);
            Content = frame;
        }
    }
}
