/*
 * Web page viewer whose address, title, icon and pay-methods flag all come from navigation
 * parameters. OnNavigatedTo runs on every arrival, including back navigation, so it records the
 * navigation mode and re-reads "url" and "title" each time. "IsPayMethods" and "icon" are applied
 * only when present and otherwise keep their previous values. The icon name becomes an embedded
 * SVG resource path under LibraryShared.Resources.Images.
 */
using Common.Base.Dependencies.Preferences;
using FFImageLoading.Svg.Forms;
using LibraryShared.Classes.Extensions;
using Prism.Navigation;
using System;
using System.Reflection;

namespace LibraryShared.ViewModels.Views.Options
{
    /// <summary>
    /// Visor de sitio web
    /// </summary>
    public class WebSiteViewModel : ViewModelBase
    {
        private IUserPreferencesDependency _userPreferences;

        private NavigationMode _navigationMode;

        public NavigationMode NavigationMode
        {
            get => _navigationMode;
            set
            {
                if (_navigationMode == value) return;
                _navigationMode = value;
                OnPropertyChanged();
            }
        }

        private string _webSiteSource;

        public string WebSiteSource
        {
            get => _webSiteSource;
            set
            {
                if (string.Equals(_webSiteSource, value, StringComparison.Ordinal)) return;
                _webSiteSource = value;
                OnPropertyChanged();
            }
        }

        private string _text;

        public string Text
        {
            get => _text;
            set
            {
                if (string.Equals(_text, value, StringComparison.Ordinal)) return;
                _text = value;
                OnPropertyChanged();
            }
        }

        private bool _isPayMethods;

        public bool IsPayMethods
        {
            get => _isPayMethods;
            set
            {
                if (_isPayMethods == value) return;
                _isPayMethods = value;
                OnPropertyChanged();
            }
        }

        private SvgImageSource _image;

        public SvgImageSource Image
        {
            get => _image;
            set
            {
                if (Equals(_image, value)) return;
                _image = value;
                OnPropertyChanged();
            }
        }

        public WebSiteViewModel(INavigationService navigationService, IUserPreferencesDependency userPreferences) : base(navigationService)
        {
            _userPreferences = userPreferences;
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // Exposed for binding, so the view can tell a fresh navigation from a return to this
            // page.
            NavigationMode = parameters.GetNavigationMode();

            // The out variable shadows the field of the same name. Assigning through the property
            // is what raises the change notification.
            if (parameters.TryGetValue("IsPayMethods", out bool _isPayMethods))
            {
                IsPayMethods = _isPayMethods;
            }
            if (parameters.TryGetValue("icon", out string _icon))
            {
                // For example, "icon" = "web" loads the embedded resource
                // "LibraryShared.Resources.Images.web.svg".
                var icon = $"LibraryShared.Resources.Images.{_icon}.svg";
                Image = SvgImageSource
                .FromResource(icon,
                    typeof(ImageResourceExtension).GetTypeInfo().Assembly);
            }
            Text = parameters.GetValue<string>("title");
            // The address is replaced on every visit, so a back navigation without "url"
            // overwrites the previous value.
            WebSiteSource = parameters.GetValue<string>("url");

            base.OnNavigatedTo(parameters);
        }
    }
}
