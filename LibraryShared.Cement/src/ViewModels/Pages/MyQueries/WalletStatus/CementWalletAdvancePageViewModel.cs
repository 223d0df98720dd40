/*
 * Loads the advance list for the cement wallet-advance page. GetAccountSelected stores the
 * AccountModel passed under SelectedAccount. GetAdvancesList then sends that account's client code
 * to ConsultAdvanceAsync and maps the reply into WalletAdvanceViewModel items with AutoMapper.
 */
using AutoMapper;
using Common.Base.Dependencies.Mapper;
using Domain.Cemento;
using Domain.Cemento.Models;
using Domain.Cemento.Services;
using LibraryShared.ViewModels.Domain.WalletStatus;
using LibraryShared.ViewModels.Pages.MyQueries.WalletStatus;
using Prism.Navigation;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LibraryShared.Cement.ViewModels.Pages.MyQueries.WalletStatus
{
    public class CementWalletAdvancePageViewModel : WalletAdvancePageViewModelBase
    {
        #region PRIVATE FIELDS

        private readonly IFinancialService _financialService;
        private readonly IMapper _mapper;

        #endregion

        #region CONSTRUCTOR
        public CementWalletAdvancePageViewModel(
            INavigationService navigationService,
            IMapperDependency mapper,
            IFinancialService financialService) : base(navigationService)
        {
            _financialService = financialService;
            _mapper = mapper.GetMapper();
        }
        #endregion

        #region METHODS
        /// <summary>
        /// The as operator turns a missing or non-AccountModel selection into null, which then
        /// throws NullReferenceException on reading Client before any service call is made.
        /// </summary>
        protected override async Task<List<WalletAdvanceViewModel>> GetAdvancesList()
        {
            var request = new ConsultAdvanceRequestModel
            {
                ClientCode = (AccountSelected as AccountModel).Client
            };

            var advanceResponse = await _financialService.ConsultAdvanceAsync(request);

            return _mapper.Map<List<WalletAdvanceViewModel>>(advanceResponse);
        }

        #endregion

        #region HOOKS
        protected override void GetAccountSelected(INavigationParameters parameters)
        {
            // When the parameter is absent or of another type, AccountSelected keeps its previous
            // value.
            if (parameters.TryGetValue("SelectedAccount", out AccountModel account))
            {
                AccountSelected = account;
            }
        }

        #endregion
    }
}
