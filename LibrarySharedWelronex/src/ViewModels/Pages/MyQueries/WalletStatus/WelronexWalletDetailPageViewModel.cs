using System.Threading.Tasks;
using AutoMapper;
using Common.Base.Dependencies.Mapper;
using Common.Base.Dependencies.Preferences;
using Constants.Base;
using Domain.Cemento;
using Domain.Cemento.Services;
using Domain.Welronexo.Models;
using LibraryShared.ViewModels.Domain.WalletStatus;
using LibraryShared.ViewModels.Pages.MyQueries.WalletStatus;
using Prism.Navigation;

namespace LibraryShared.Welronex.ViewModels.Pages.MyQueries.WalletStatus
{
    /// <summary>
    /// Wallet detail of a welronexe project, on the company's portfolio service (the one cement uses).
    /// Registered with WalletDetailPageBase as "WelronexWalletDetail".
    /// </summary>
    public class WelronexWalletDetailPageViewModel : WalletDetailPageViewModelBase
    {
        private readonly IFinancialService _financialService;
        private readonly IUserPreferencesDependency _userPreferences;
        private readonly IMapper _mapper;

        /// <summary>
        /// Welronexe projects have no massive clients.
        /// </summary>
        public override bool IsMasiveClient => false;

        public WelronexWalletDetailPageViewModel(
            INavigationService navigationService,
            IMapperDependency mapper,
            IFinancialService financialService,
            IUserPreferencesDependency userPreferences) : base(navigationService)
        {
            _financialService = financialService;
            _userPreferences = userPreferences;
            _mapper = mapper.GetMapper();
        }

        public override void ImplementOnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters.TryGetValue("SelectedAccount", out AccountModel account))
            {
                AccountSelected = account;
            }
        }

        public override async Task<WalletDetailViewModel> GetWalletDetail()
        {
            var consultPurseRequest = new ConsultPurseRequestModel
            {
                ClientCode = ((AccountModel)AccountSelected).ClientCode,
                Nit = _userPreferences.GetStoredStringValue(GlobalConfig.CURRENT_NIT)
            };

            var response = await _financialService.ConsultPurseAsync(consultPurseRequest);

            return _mapper.Map<WalletDetailViewModel>(response);
        }
    }
}
