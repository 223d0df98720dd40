/*
 * Fetches the wallet detail for the cement account chosen on the previous page.
 * ImplementOnNavigatedTo stores the AccountModel passed as SelectedAccount. GetWalletDetail pairs
 * that account's client code with the NIT kept in user preferences, calls ConsultPurseAsync, and
 * maps the reply to a WalletDetailViewModel. IsMasiveClient asks the account service again on
 * every access.
 */
using Domain.Cemento.Models;
using Domain.Cemento.Services;
using Prism.Navigation;
using Domain.Cemento;
using Common.Base.Dependencies.Mapper;
using LibraryShared.ViewModels.Pages.MyQueries.WalletStatus;
using System.Threading.Tasks;
using Common.Base.Dependencies.Preferences;
using LibraryShared.ViewModels.Domain.WalletStatus;
using Constants.Base;
using AutoMapper;

namespace LibraryShared.Cement.ViewModels.Pages.MyQueries.WalletStatus
{
    public class CementWalletDetailPageViewModel : WalletDetailPageViewModelBase
    {
        #region PRIVATE FIELDS

        private readonly IAccountService _accountService;
        private readonly IFinancialService _financialService;
        private readonly IUserPreferencesDependency _userPreferences;
        private readonly IMapper _mapper;

        #endregion

        public override bool IsMasiveClient => _accountService.IsMassive();

        #region CONSTRUCTOR
        public CementWalletDetailPageViewModel(
            INavigationService navigationService,
            IMapperDependency mapper,
            IFinancialService financialService,
            IUserPreferencesDependency userPreferences,
            IAccountService accountService) : base(navigationService)
        {
            _accountService = accountService;
            _financialService = financialService;
            _userPreferences = userPreferences;
            _mapper = mapper.GetMapper();
        }
        #endregion

        #region HOOKS

        /// <summary>
        /// Only an AccountModel under SelectedAccount replaces AccountSelected; otherwise the
        /// earlier value stays, and GetWalletDetail works on that value.
        /// </summary>
        public override void ImplementOnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters.TryGetValue("SelectedAccount", out AccountModel account))
            {
                AccountSelected = account;
            }
        }
        #endregion

        #region METHODS
        /// <summary>
        /// AccountSelected must be set first: the direct cast throws on a value of another type,
        /// and member access throws on null. The NIT is read from stored preferences under
        /// GlobalConfig.CURRENT_NIT, not from the account.
        /// </summary>
        public override async Task<WalletDetailViewModel> GetWalletDetail()
        {
            var consultPurseRequest = new ConsultPurseRequestModel
            {
                ClientCode = ((AccountModel)AccountSelected).Client,
                Nit = _userPreferences.GetStoredStringValue(GlobalConfig.CURRENT_NIT)
            };

            var response = await _financialService.ConsultPurseAsync(consultPurseRequest);

            return _mapper.Map<WalletDetailViewModel>(response);
        }
        #endregion
    }
}
