/*
 * Shows a status strip whose four connector colors and five step icons are set as bindable
 * properties and pushed onto the named elements of the view's XAML. Each property setter stores
 * the value with SetValue and then calls OnPropertyChanged, which the CallerMemberName attribute
 * fills with that property's own name. The override of OnPropertyChanged switches on this name.
 * Colors are copied onto the matching element, and icon names become embedded SVG resource names
 * that are loaded from the assembly holding ImageResourceExtension. Any other property name goes
 * to the base implementation.
 */
using FFImageLoading.Svg.Forms;
using LibraryShared.Classes.Extensions;
using System.Reflection;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VeldaNix.Welronex.Views.Partials
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReferralStatusView : ContentView
	{
		/// <summary>
		/// Connector colors, each mirrored in OnPropertyChanged onto the element whose name matches
		/// the property minus the Color suffix, such as loadingToSite for LoadingToSiteColor.
		/// </summary>
		public static readonly BindableProperty LoadingToSiteColorProperty = BindableProperty.Create(nameof(LoadingToSiteColor), typeof(Color), typeof(ReferralStatusView));
		public static readonly BindableProperty ToSiteInSiteColorProperty = BindableProperty.Create(nameof(ToSiteInSiteColor), typeof(Color), typeof(ReferralStatusView));
		public static readonly BindableProperty InSiteDownloadingColorProperty = BindableProperty.Create(nameof(InSiteDownloadingColor), typeof(Color), typeof(ReferralStatusView));
		public static readonly BindableProperty DownloadingPlantColorProperty = BindableProperty.Create(nameof(DownloadingPlantColor), typeof(Color), typeof(ReferralStatusView));

		/// <summary>
		/// Icon names default to an empty string, which OnPropertyChanged treats as no icon to
		/// load, so the element keeps whatever Source it already has.
		/// </summary>
		public static readonly BindableProperty LoadingIconProperty = BindableProperty.Create(nameof(LoadingIcon), typeof(string), typeof(ReferralStatusView), string.Empty);
		public static readonly BindableProperty ToSiteIconProperty = BindableProperty.Create(nameof(ToSiteIcon), typeof(string), typeof(ReferralStatusView), string.Empty);
		public static readonly BindableProperty InSiteIconProperty = BindableProperty.Create(nameof(InSiteIcon), typeof(string), typeof(ReferralStatusView), string.Empty);
		public static readonly BindableProperty DownloadingIconProperty = BindableProperty.Create(nameof(DownloadingIcon), typeof(string), typeof(ReferralStatusView), string.Empty);
		public static readonly BindableProperty PlantIconProperty = BindableProperty.Create(nameof(PlantIcon), typeof(string), typeof(ReferralStatusView), string.Empty);

		public Color LoadingToSiteColor
		{
			get => (Color)GetValue(LoadingToSiteColorProperty);
			// An equal value returns before SetValue, so no element is touched. Otherwise
			// OnPropertyChanged() receives "LoadingToSiteColor" from CallerMemberName, which is
			// how every setter here routes into the switch.
			set
			{
				if (LoadingToSiteColor == value) return;
				SetValue(LoadingToSiteColorProperty, value);
				OnPropertyChanged();
			}
		}

		public Color ToSiteInSiteColor
		{
			get => (Color)GetValue(ToSiteInSiteColorProperty);
			set
			{
				if (ToSiteInSiteColor == value) return;
				SetValue(ToSiteInSiteColorProperty, value);
				OnPropertyChanged();
			}
		}

		public Color InSiteDownloadingColor
		{
			get => (Color)GetValue(InSiteDownloadingColorProperty);
			set
			{
				if (InSiteDownloadingColor == value) return;
				SetValue(InSiteDownloadingColorProperty, value);
				OnPropertyChanged();
			}
		}

		public Color DownloadingPlantColor
		{
			get => (Color)GetValue(DownloadingPlantColorProperty);
			set
			{
				if (DownloadingPlantColor == value) return;
				SetValue(DownloadingPlantColorProperty, value);
				OnPropertyChanged();
			}
		}

		public string LoadingIcon
		{
			get => (string)GetValue(LoadingIconProperty);
			set
			{
				// The comparison is ordinal, so "Truck" and "truck" count as different names and
				// trigger a fresh resource load.
				if (string.Equals(LoadingIcon, value, System.StringComparison.Ordinal))
				{
					return;
				}

				SetValue(LoadingIconProperty, value);
				OnPropertyChanged();
			}
		}

		public string ToSiteIcon
		{
			get => (string)GetValue(ToSiteIconProperty);
			set
			{
				if (string.Equals(ToSiteIcon, value, System.StringComparison.Ordinal))
				{
					return;
				}

				SetValue(ToSiteIconProperty, value);
				OnPropertyChanged();
			}
		}

		public string InSiteIcon
		{
			get => (string)GetValue(InSiteIconProperty);
			set
			{
				if (string.Equals(InSiteIcon, value, System.StringComparison.Ordinal))
				{
					return;
				}

				SetValue(InSiteIconProperty, value);
				OnPropertyChanged();
			}
		}

		public string DownloadingIcon
		{
			get => (string)GetValue(DownloadingIconProperty);
			set
			{
				if (string.Equals(DownloadingIcon, value, System.StringComparison.Ordinal))
				{
					return;
				}

				SetValue(DownloadingIconProperty, value);
				OnPropertyChanged();
			}
		}

		public string PlantIcon
		{
			get => (string)GetValue(PlantIconProperty);
			set
			{
				if (string.Equals(PlantIcon, value, System.StringComparison.Ordinal))
				{
					return;
				}

				SetValue(PlantIconProperty, value);
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Creates the named child elements from the XAML, which OnPropertyChanged writes to.
		/// </summary>
		public ReferralStatusView()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Names matched by the cases below are handled here and are not passed on to the base.
        /// Only the default case calls base.OnPropertyChanged.
        /// </summary>
        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            switch (propertyName)
            {
                case nameof(LoadingToSiteColor):
                    loadingToSite.Color = LoadingToSiteColor;
                    break;
                case nameof(ToSiteInSiteColor):
                    toSiteInSite.Color = ToSiteInSiteColor;
                    break;
                case nameof(InSiteDownloadingColor):
                    inSiteDownloading.Color = InSiteDownloadingColor;
                    break;
                case nameof(DownloadingPlantColor):
                    downloadingPlant.Color = DownloadingPlantColor;
                    break;
				case nameof(LoadingIcon):
					// Only an exact empty string skips the load. Setting an icon back to "" leaves
					// the earlier image in place rather than clearing it.
					if (LoadingIcon != "")
					{
						// The property holds a bare name that is wrapped into a manifest resource
						// name. For example, "truck" becomes
						// "LibraryShared.Resources.Images.truck.svg", so the file must be embedded
						// under that folder path.
						var svgImageUrl = "LibraryShared.Resources.Images." + LoadingIcon + ".svg";
						// The lookup uses the assembly that contains ImageResourceExtension, not
						// this view's assembly, so the SVG files have to be embedded there for the
						// source to resolve.
						loadingIcon.Source = SvgImageSource.FromResource(svgImageUrl, typeof(ImageResourceExtension).GetTypeInfo().Assembly);
					}
					break;
				case nameof(ToSiteIcon):
					if (ToSiteIcon != "")
					{
						var svgImageUrl = "LibraryShared.Resources.Images." + ToSiteIcon + ".svg";
						toSiteIcon.Source = SvgImageSource.FromResource(svgImageUrl, typeof(ImageResourceExtension).GetTypeInfo().Assembly);
					}
					break;
				case nameof(InSiteIcon):
					if (InSiteIcon != "")
					{
						var svgImageUrl = "LibraryShared.Resources.Images." + InSiteIcon + ".svg";
						inSiteIcon.Source = SvgImageSource.FromResource(svgImageUrl, typeof(ImageResourceExtension).GetTypeInfo().Assembly);
					}
					break;
				case nameof(DownloadingIcon):
					if (DownloadingIcon != "")
					{
						var svgImageUrl = "LibraryShared.Resources.Images." + DownloadingIcon + ".svg";
						downloadingIcon.Source = SvgImageSource.FromResource(svgImageUrl, typeof(ImageResourceExtension).GetTypeInfo().Assembly);
					}
					break;
				case nameof(PlantIcon):
					if (PlantIcon != "")
					{
						var svgImageUrl = "LibraryShared.Resources.Images." + PlantIcon + ".svg";
						plantIcon.Source = SvgImageSource.FromResource(svgImageUrl, typeof(ImageResourceExtension).GetTypeInfo().Assembly);
					}
					break;
				// Property names not listed above, including those of the base view, keep the
				// standard change notification.
				default:
                    base.OnPropertyChanged(propertyName);
                    break;
            }
        }
    }
}
