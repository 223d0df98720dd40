using System.Windows.Input;
using LibraryShared.Classes.Extensions;
using Xamarin.Forms;

namespace LibraryShared.Views.Partials.Buttons
{
    /// <summary>
    /// Main action button: background IColor, Text in TextColor and an optional Icon (embedded
    /// resource id).
    /// </summary>
    public class MainButtonView : ContentView
    {
        public static readonly BindableProperty IColorProperty = BindableProperty.Create(nameof(IColor), typeof(Color), typeof(MainButtonView), Color.Default,
            propertyChanged: (bindable, oldValue, newValue) => ((MainButtonView)bindable)._button.BackgroundColor = (Color)newValue);

        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(MainButtonView),
            propertyChanged: (bindable, oldValue, newValue) => ((MainButtonView)bindable)._button.Text = (string)newValue);

        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(MainButtonView), Color.Default,
            propertyChanged: (bindable, oldValue, newValue) => ((MainButtonView)bindable)._button.TextColor = (Color)newValue);

        public static readonly BindableProperty IconProperty = BindableProperty.Create(nameof(Icon), typeof(string), typeof(MainButtonView),
            propertyChanged: (bindable, oldValue, newValue) => ((MainButtonView)bindable)._button.ImageSource = (ImageSource)new ImageResourceExtension { Source = (string)newValue }.ProvideValue(null));

        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(MainButtonView));

        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(MainButtonView));

        private readonly Button _button = new Button();

        public Color IColor
        {
            get => (Color)GetValue(IColorProperty);
            set => SetValue(IColorProperty, value);
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        public string Icon
        {
            get => (string)GetValue(IconProperty);
            set => SetValue(IconProperty, value);
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        public MainButtonView()
        {
            _button.SetBinding(Button.CommandProperty, new Binding(nameof(Command), source: this));
            _button.SetBinding(Button.CommandParameterProperty, new Binding(nameof(CommandParameter), source: this));
            Content = _button;
        }
    }
}
