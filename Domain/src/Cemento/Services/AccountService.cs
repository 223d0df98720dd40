/*
 * Keeps purchase accounts in two places, a local repository and the static in-memory list in
 * UserAccountsHelper, and SyncAccounts fills both from the web service. Searches and positional
 * reads go to the repository, while GetAllAccounts and GetAccountChildren read the in-memory list,
 * so those two see data only after a sync in the same process. Display names are rewritten on the
 * way out depending on IsMassive. Logout clears the order, products, accounts, the in-memory list
 * and the stored users.
 */
using Infraestructure.Cemento.Repositories.WS;
using Infraestructure.Cemento.Repositories.Data;
using Infraestructure.Base.Repositories.Data;
using System.Collections.Generic;
using Infraestructure.Cemento.Entities;
using System.Threading.Tasks;
using System;
using Common.Base.Dependencies.Mapper;
using AutoMapper;
using Domain.Base.Services.PortalLogin;
using Domain.Cemento.Models;
using Domain.Classes.Helpers;
using Common.Base.Enum;
using Domain.Base.Models.PortalLogin;
using Common.Base.Dependencies.Preferences;
using Constants.Base;
using Common.Base.Helper;

namespace Domain.Cemento.Services
{
    public class AccountService : IAccountService
    {
        private readonly IWsAccountRepository _wsAccountRepository;
        private readonly IAccountRepository _accountRepository;
        private readonly IUserRepository _userRepo;
        private readonly IMapper _mapper;
        private readonly IUserPreferencesDependency _preferences;
        private readonly IOrderService _orderService;
        private readonly IProductService _productService;
        private readonly IUpdateDatesService _updateDatesService;

        public AccountService(
            IWsAccountRepository wsAccountRepository,
            IAccountRepository accountRepository,
            IUserRepository userRepo,
            IOrderService orderService,
            IProductService productService,
            IMapperDependency mapperDependency,
            IUserPreferencesDependency preferences,
            IUpdateDatesService updateDatesService)
        {
            _wsAccountRepository = wsAccountRepository;
            _accountRepository = accountRepository;
            _mapper = mapperDependency.GetMapper();
            _userRepo = userRepo;
            _preferences = preferences;
            _orderService = orderService;
            _productService = productService;
            _updateDatesService = updateDatesService;
        }

        /// <summary>
        /// Skips the whole sync when the PURCHASE update date validates and the in-memory list
        /// already has data; an empty list forces a refetch even when the date is fresh.
        /// </summary>
        public async Task SyncAccounts()
        {
            try
            {
                if (_updateDatesService.ValidateUpdateDate(UpdateDatesEnum.PURCHASE) && !UserAccountsHelper.DataIsEmpty())
                    return;

                // With no current user nothing is fetched or cleared.
                var user = _userRepo.GetCurrentUser();

                if (user == null)
                    return;

                // A non-empty stored current Nit overrides the user's Nit; the web call always
                // receives the stored value, even when it is empty or null.
                var nitToSearch = _preferences.GetStoredStringValue(GlobalConfig.CURRENT_NIT);

                if(!string.IsNullOrEmpty(nitToSearch))
                {
                    user.Nit = nitToSearch;
                }

                var accounts = await _wsAccountRepository.GetPurchaseOrderAccountsAsync(nitToSearch);

                // Stamped only after the web call returns, keyed by the enum's GetHashCode result
                // and using UTC time.
                _updateDatesService.InsertOrUpdate(new UpdateDateModel()
                {
                    Date = DateTime.UtcNow,
                    UpdateDate = UpdateDatesEnum.PURCHASE.GetHashCode()
                });

                // Old rows go before the new ones are mapped; the in-memory list is then cleared
                // and refilled from the same mapped entities, so both stores hold the same
                // accounts.
                _accountRepository.DeleteAll();

                List<AccountEntity> accountEntities = _mapper.Map<List<AccountEntity>>(accounts);

                UserAccountsHelper.ClearData(true);
                UserAccountsHelper.AddAccounts(_mapper.Map<List<AccountModel>>(accountEntities));
                _accountRepository.Insert(accountEntities);
            }
            catch (Exception ex)
            {
                // On any failure LAST_SYNC is set to the value converted from timestamp 0,
                // formatted with the round-trip "O" pattern, and the exception is thrown again.
                _preferences.StoreStringValue(GlobalConfig.LAST_SYNC, DateHelper.ConvertFromUnixSecondsTimestamp(0).ToString("O"));
                throw ex;
            }
        }

        public int GetTotal(string term, bool showAdresses, bool searchingFavorites = false, bool isLetter = false)
        {
            return _accountRepository.GetTotal(term, showAdresses, searchingFavorites, isLetter);
        }

        /// <summary>
        /// Maps the repository row at the given index; a missing row yields an empty AccountModel,
        /// never null.
        /// </summary>
        public AccountModel GetByPositionParent(string term, int index, bool showAdresses, bool searchingFavorites = false, bool isLetter = false)
        {
            var account = _mapper.Map<AccountModel>(_accountRepository.GetByPositionParent(term, index, showAdresses, searchingFavorites, isLetter));

            if (account != null)
            {
                // A row with a blank ParentCode and SearchType ZCTE comes back with its name
                // untouched; other blank-parent rows still get renamed below.
                if (string.IsNullOrEmpty(account?.ParentCode?.Trim()))
                {
                    if (account?.SearchType == "ZCTE")
                        return account;
                }

                // Massive mode renames to address and municipality; otherwise the industrial rule
                // drops the first name segment.
                if (IsMassive())
                {
                    GetMassiveModifiedName(account);
                }
                else
                {
                    account.Name = GetIndustrialModifiedName(account?.Name);
                }
                return account;
            }

            return new AccountModel();
        }
        public List<AccountModel> GetAccountsChilds(string term, string parent)
        {
            var accounts = _accountRepository.GetAccountsChilds(term, parent);
            return _mapper.Map<List<AccountModel>>(accounts);
        }

        /// <summary>
        /// Without getDirections the filtered, client-sorted list from UserAccountsHelper is
        /// returned as it is.
        /// </summary>
        public List<AccountModel> GetAllAccounts(bool fromPurchaseOrder = false, bool getDirections = false)
        {
            var accounts = UserAccountsHelper.GetAll();

            if (!getDirections)
            {
                return accounts;
            }

            // In massive mode only accounts with a non-blank ParentCode are renamed, to Client,
            // AddresOne and State joined by " - ", for example "C1 - Street 5 - North".
            foreach (var account in accounts)
            {
                if (IsMassive())
                {
                    if (!string.IsNullOrWhiteSpace(account.ParentCode?.Trim()))
                    {
                        account.Name = account.Client.Trim() + " - " + account.AddresOne.Trim() + " - " + account.State.Trim();
                    }
                    
                }
            }

            return accounts;
        }

        /// <summary>
        /// Served from the in-memory list; UserAccountsHelper.GetChildren decides which accounts
        /// match.
        /// </summary>
        public List<AccountModel> GetAccountChildren(string parentCode, bool fromPurchaseOrder = false)
        {
            return UserAccountsHelper.GetChildren(parentCode);
        }

        public bool IsMassive()
        {
            return _accountRepository.IsMassive();
        }

        public AccountModel GetAccountByCode(string code)
        {
            var account = _accountRepository.GetAccountByCode(code);
            return _mapper.Map<AccountModel>(account);
        }

        public AccountModel GetAccountParent()
        {
            AccountEntity account = _accountRepository.GetAccountParent();
            return _mapper.Map<AccountModel>(account);
        }

        public List<AccountModel> GetAccounts()
        {
            var accounts = _accountRepository.GetAll();
            return _mapper.Map<List<AccountModel>>(accounts);
        }

        /// <summary>
        /// Clears the order, the products and the accounts, then removes the user. The in-memory
        /// account cache is emptied too.
        /// </summary>
        public void Logout()
        {
            ClearData();
            UserAccountsHelper.ClearData(true);
            _userRepo.DeleteAll();
        }

        /// <summary>
        /// Joins trimmed address and municipality: "Street 5 " and " Town" give "Street 5 - Town";
        /// a null part leaves that side of the dash empty.
        /// </summary>
        private void GetMassiveModifiedName(AccountModel account)
        {
            account.Name = account.AddresOne?.Trim() + " - " + account.Municipality?.Trim();
        }

        /// <summary>
        /// Splits on '/' when that gives more than one part, else on '-', then drops the first part
        /// and joins the rest with leading spaces trimmed and no separator: "ACME / North / Yard"
        /// becomes "North Yard". A name with neither separator is returned unchanged.
        /// </summary>
        private string GetIndustrialModifiedName(string accountName)
        {
            string[] charsToSeparate = accountName.Split('/').Length > 1 ? accountName.Split('/') : accountName.Split('-');
            if (charsToSeparate.Length > 1)
            {
                accountName = string.Empty;
                charsToSeparate[0] = string.Empty;
                foreach (var charToSearchIn in charsToSeparate)
                {
                    accountName += charToSearchIn.TrimStart();
                }
            }
            return accountName;
        }

        /// <summary>
        /// Clears the order and the products through their services before deleting the account
        /// rows; Logout removes the users afterwards.
        /// </summary>
        private void ClearData()
        {
            _orderService.DeleteOrder();
            _productService.DeleteProducts();
            _accountRepository.DeleteAll();
        }
    }
}
