using Prism.Navigation;

namespace LibraryShared.ViewModels.Navigation
{
    /// <summary>
    /// ViewModel for main page.
    /// </summary>
    public class MainPageViewModel : ViewModelBase
    {
        /// <summary>
        /// Default constructor for MainPageViewModel class.
        /// </summary>
        /// <param name="navigationService">Navigation Service instance.</param>
        public MainPageViewModel(INavigationService navigationService)
             : base(navigationService)
        {
        }
    }
}
