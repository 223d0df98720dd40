/*
 * Process-wide static cache of purchase accounts shared by every caller; AccountService fills it
 * after a sync and empties it on logout. Each read filters the list and returns a new list.
 */
using System.Collections.Generic;
using System.Linq;
using Domain.Cemento.Models;

namespace Domain.Classes.Helpers
{
    internal static class UserAccountsHelper
    {
        private static List<AccountModel> _purchaseAccounts = new List<AccountModel>();

        /// <summary>
        /// A null argument is ignored; accounts are appended as given, with no duplicate check, so
        /// callers clear first.
        /// </summary>
        internal static void AddAccounts(List<AccountModel> purchaseAccounts = null)
        {
            if (purchaseAccounts != null)
            {
                foreach (var purchaseAccount in purchaseAccounts)
                {
                    _purchaseAccounts.Add(purchaseAccount);
                }
            }
        }

        /// <summary>
        /// Passing false leaves the list untouched.
        /// </summary>
        internal static void ClearData(bool clearPurchase = true)
        {
            if (clearPurchase)
            {
                _purchaseAccounts.Clear();
            }
        }

        /// <summary>
        /// Matches accounts whose trimmed ParentCode equals the code, plus the account whose
        /// trimmed Client equals it, sorted by ParentCode so null or empty codes come first.
        /// </summary>
        internal static List<AccountModel> GetChildren(string parentCode)
        {
            return _purchaseAccounts.Where(account => 
                (!string.IsNullOrWhiteSpace(account.ParentCode) && account.ParentCode.Trim() == parentCode.Trim()) ||
                account.Client.Trim() == parentCode.Trim())
                .OrderBy(account => account.ParentCode).ToList();
        }
        /// <summary>
        /// Keeps accounts whose SearchType, trimmed and upper-cased, is ZCTE or ZCEM, sorted by
        /// Client.
        /// </summary>
        internal static List<AccountModel> GetAll()
        {
            string[] searchTypes = new string[] { "ZCTE", "ZCEM" };
            return _purchaseAccounts.Where(account => searchTypes.Any(searchType => account.SearchType.Trim().ToUpper() == searchType)).ToList().OrderBy(account => account.Client).ToList();
        }

        public static bool DataIsEmpty()
        {
            return _purchaseAccounts.Count == 0;
        }
    }
}
