using Xamarin.Forms;
using Domain.Cemento.Resources.StringResources;
using LibraryShared.Resources.Messages;
using Constants.Shared.Contents;
using Common.Shared.Constants.Catalogs;
using Constants.Base.Enumerations;
using System.Diagnostics.CodeAnalysis;


namespace LibraryShared.Views.Views
{
    public partial class MinuteView : CarouselView
    {
        public MinuteView()
        {
            // Loads the carousel's layout from MinuteView.xaml, so nothing may touch its elements
            // before this.
            InitializeComponent();
        }
    }
}
