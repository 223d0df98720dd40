/*
 * Shows five order text values in a XAML-defined view whose child elements are named scheduleText,
 * totalText, totalTextTwo, tripsText and tripsTextTwo. Each value is a bindable string property
 * that defaults to an empty string. When one of these properties changes, the OnPropertyChanged
 * override matches its name and copies the value into the Text of the child element with the
 * matching name.
 */
using LibraryShared.Resources.Messages;
using Prism.Mvvm;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VeldaNix.Welronex.Views.Partials
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderInfoView : ContentView
    {
        /// <summary>
        /// The name string passed to Create must match both the CLR property name and the case
        /// label in OnPropertyChanged. If they differ, a changed value never reaches its label.
        /// </summary>
        public static readonly BindableProperty ScheduleTextProperty = BindableProperty.Create("ScheduleText", typeof(string), typeof(OrderInfoView), string.Empty);
        public static readonly BindableProperty TotalTextProperty = BindableProperty.Create("TotalText", typeof(string), typeof(OrderInfoView), string.Empty);
        public static readonly BindableProperty TotalTextTwoProperty = BindableProperty.Create("TotalTextTwo", typeof(string), typeof(OrderInfoView), string.Empty);
        public static readonly BindableProperty TripsTextProperty = BindableProperty.Create("TripsText", typeof(string), typeof(OrderInfoView), string.Empty);
        public static readonly BindableProperty TripsTextTwoProperty = BindableProperty.Create("TripsTextTwo", typeof(string), typeof(OrderInfoView), string.Empty);

        public string ScheduleText
        {
            get { return (string)GetValue(ScheduleTextProperty); }
            set
            {
                // Uses ordinal string equality, so null and the default empty string count as
                // different values.
                if ((string)GetValue(ScheduleTextProperty) != value)
                {
                    SetValue(ScheduleTextProperty, value);
                    // CallerMemberName supplies "ScheduleText" here. The other four setters follow
                    // the same pattern with their own names.
                    OnPropertyChanged();
                }
            }
        }

        public string TotalText
        {
            get { return (string)GetValue(TotalTextProperty); }
            set
            {
                if ((string)GetValue(TotalTextProperty) != value)
                {
                    SetValue(TotalTextProperty, value);
                    OnPropertyChanged();
                }
            }
        }

        public string TotalTextTwo
        {
            get { return (string)GetValue(TotalTextTwoProperty); }
            set
            {
                if ((string)GetValue(TotalTextTwoProperty) != value)
                {
                    SetValue(TotalTextTwoProperty, value);
                    OnPropertyChanged();
                }
            }
        }

        public string TripsText
        {
            get { return (string)GetValue(TripsTextProperty); }
            set
            {
                if ((string)GetValue(TripsTextProperty) != value)
                {
                    SetValue(TripsTextProperty, value);
                    OnPropertyChanged();
                }
            }
        }

        public string TripsTextTwo
        {
            get { return (string)GetValue(TripsTextTwoProperty); }
            set
            {
                if ((string)GetValue(TripsTextTwoProperty) != value)
                {
                    SetValue(TripsTextTwoProperty, value);
                    OnPropertyChanged();
                }
            }
        }

        public OrderInfoView()
        {
            // Builds the XAML tree and assigns the named child elements that OnPropertyChanged
            // writes into.
            InitializeComponent();
        }

        /// <summary>
        /// Bindings call SetValue directly and bypass the CLR setters. BindableObject then calls
        /// this override with the property's name, so the switch handles both paths. For the five
        /// handled names, base is not called, so no PropertyChanged event is raised for them here.
        /// </summary>
        protected override void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            switch (propertyName)
            {
                case "ScheduleText":
                    scheduleText.Text = ScheduleText;
                    break;
                case "TotalText":
                    totalText.Text = TotalText;
                    break;
                case "TotalTextTwo":
                    totalTextTwo.Text = TotalTextTwo;
                    break;
                case "TripsText":
                    tripsText.Text = TripsText;
                    break;
                case "TripsTextTwo":
                    tripsTextTwo.Text = TripsTextTwo;
                    break;
                default:
                    // Any other property, such as ones inherited from ContentView, keeps the base
                    // behaviour.
                    base.OnPropertyChanged(propertyName);
                    break;
            }
        }
    }
}
