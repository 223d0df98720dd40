using System.Collections.Generic;
using System.Threading.Tasks;
using AutoMapper;
using Common.Base.Dependencies.Mapper;
using Common.Base.Dependencies.Preferences;
using Constants.Base;
using Domain.Welronexo.Models;
using Infraestructure.Welronexo.Entities;
using Infraestructure.Welronexo.Repositories.Data;
using Infraestructure.Welronexo.Repositories.WS;

namespace Domain.Welronexo.Services.Account
{
    /// <summary>
    /// Welronexo projects of the current NIT and the chosen project, shared by every screen
    /// while the app is open.
    /// </summary>
    public class AccountService : IAccountService
    {
        private static AccountModel _selectedAccount;

        private readonly IWsAccountRepository _wsAccountRepository;
        private readonly IAccountRepository _accountRepository;
        private readonly IUserPreferencesDependency _preferences;
        private readonly IMapper _mapper;

        public AccountService(IWsAccountRepository wsAccountRepository,
            IAccountRepository accountRepository,
            IUserPreferencesDependency preferences,
            IMapperDependency mapperDependency)
        {
            _wsAccountRepository = wsAccountRepository;
            _accountRepository = accountRepository;
            _preferences = preferences;
            _mapper = mapperDependency.GetMapper();
        }

        /// <summary>
        /// Queries the service and replaces the local copy. Returns a new list on every call,
        /// because the caller may add items to it.
        /// </summary>
        public async Task<List<AccountModel>> GetAccounts()
        {
            var nit = _preferences.GetStoredStringValue(GlobalConfig.CURRENT_NIT);
            var accounts = _mapper.Map<List<AccountEntity>>(await _wsAccountRepository.GetAccountsAsync(nit)) ?? new List<AccountEntity>();

            _accountRepository.ReplaceAll(accounts);

            return _mapper.Map<List<AccountModel>>(accounts);
        }

        /// <summary>
        /// Looks up the local copy by site code (ChildCode); null when it is not there.
        /// </summary>
        public AccountModel GetAccountByCode(string code)
        {
            var entity = _accountRepository.GetByCode(code);
            return entity == null ? null : _mapper.Map<AccountModel>(entity);
        }

        public AccountModel GetSelectedAccount()
        {
            return _selectedAccount;
        }

        public void SetSelectedAccount(AccountModel account)
        {
            _selectedAccount = account;
        }
    }
}
