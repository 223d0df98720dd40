// Stand-in for Xamarin.CommunityToolkit: the Expander view. The header is always shown and a tap on it toggles
// IsExpanded; the content is built from ContentTemplate the first time it is expanded and shown while expanded.
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.UI.Views
{
    public class Expander : StackLayout
    {
        public static readonly BindableProperty IsExpandedProperty = BindableProperty.Create(nameof(IsExpanded), typeof(bool), typeof(Expander), false,
            BindingMode.TwoWay, propertyChanged: (b, o, n) => ((Expander)b).UpdateContent());

        public static readonly BindableProperty HeaderProperty = BindableProperty.Create(nameof(Header), typeof(View), typeof(Expander),
            propertyChanged: (b, o, n) => ((Expander)b).SetHeader((View)o, (View)n));

        public static readonly BindableProperty ContentTemplateProperty = BindableProperty.Create(nameof(ContentTemplate), typeof(DataTemplate), typeof(Expander),
            propertyChanged: (b, o, n) => ((Expander)b).UpdateContent());

        readonly TapGestureRecognizer _headerTap = new TapGestureRecognizer();
        View _content;

        public Expander()
        {
            Spacing = 0;
            _headerTap.Tapped += (s, e) => IsExpanded = !IsExpanded;
        }

        public bool IsExpanded
        {
            get => (bool)GetValue(IsExpandedProperty);
            set => SetValue(IsExpandedProperty, value);
        }

        public View Header
        {
            get => (View)GetValue(HeaderProperty);
            set => SetValue(HeaderProperty, value);
        }

        public DataTemplate ContentTemplate
        {
            get => (DataTemplate)GetValue(ContentTemplateProperty);
            set => SetValue(ContentTemplateProperty, value);
        }

        void SetHeader(View oldHeader, View header)
        {
            if (oldHeader != null)
            {
                oldHeader.GestureRecognizers.Remove(_headerTap);
                Children.Remove(oldHeader);
            }
            if (header != null)
            {
                header.GestureRecognizers.Add(_headerTap);
                Children.Insert(0, header);
            }
        }

        void UpdateContent()
        {
            if (_content == null && IsExpanded && ContentTemplate != null)
            {
                _content = (View)ContentTemplate.CreateContent();
                Children.Add(_content);
            }
            if (_content != null)
                _content.IsVisible = IsExpanded;
        }
    }
}
