/*
 * Displays terms and conditions with a header icon and title taken from navigation parameters.
 * Initialize first fetches the text synchronously from IApplicationService under the loading
 * indicator. If an "icon" name is given, it then loads the matching embedded SVG from the assembly
 * that holds ImageResourceExtension. Last, it sets the title from "title". The constructor takes
 * no navigation service.
 */
using LibraryShared.Classes.Extensions;
using Prism.Navigation;
using Domain.Base.Services.PortalLogin;
using System;
using System.Reflection;
using FFImageLoading.Svg.Forms;
using LibraryShared.Classes.Helpers;

namespace LibraryShared.ViewModels.Views.Options
{
    public class TermsAndConditionsPageViewModel : ViewModelBase
    {
        private IApplicationService _applicationService;

        private string _termsAndConditions;

        public string TermsAndConditions
        {
            get => _termsAndConditions;
            set
            {
                if (string.Equals(_termsAndConditions, value, StringComparison.Ordinal)) return;
                _termsAndConditions = value;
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

        public TermsAndConditionsPageViewModel(IApplicationService applicationService)
        {
            _applicationService = applicationService;
        }

        public override void Initialize(INavigationParameters parameters)
        {
            using (LoadingComponent.Show())
            {
                // The service call is synchronous, so the loading indicator covers only this fetch
                // and not the image loading.
                TermsAndConditions = _applicationService.GetTermsAndCoditions();
            }
            if (parameters.TryGetValue("icon", out string _icon))
            {
                // The name must match the embedded resource exactly. For example, "icon" = "terms"
                // gives "LibraryShared.Resources.Images.terms.svg".
                var icon = $"LibraryShared.Resources.Images.{_icon}.svg";
                Image = SvgImageSource
                .FromResource(icon,
                    typeof(ImageResourceExtension).GetTypeInfo().Assembly);
            }
            // Unlike "icon", "title" is read without checking that the key is present.
            Text = parameters.GetValue<string>("title");
            base.Initialize(parameters);
        }
    }
}
