using System.Collections.Generic;
using Domain.Base.Models.DataParty;
using Domain.Cemento.Models;

namespace VeldaNix.Cement.Utils.DataParty
{
    /// <summary>
    /// Account and project fields of a cement account for a usage tracking event.
    /// </summary>
    public static class DataPartyAccountUtil
    {
        /// <summary>
        /// Null when no account is given, so the event goes without account data.
        /// </summary>
        public static DataPartyAccountModel GetDataPartyAccountModel(AccountModel account, Dictionary<string, string> aditionalInformation = null)
        {
            if (account == null)
                return null;

            return new DataPartyAccountModel
            {
                CustomerCode = string.IsNullOrEmpty(account.ParentCode) ? account.Client : account.ParentCode,
                AdvisorCode = account.AdviserCode,
                AdvisorName = account.Adviser,
                ProjectCode = account.Client,
                ProjectName = account.Name,
                DirectionProject = account.AddresOne,
                CityProject = account.Municipality,
                PostalCode = account.PostalCode,
                AccountBussinesType = account.ClientTypeDescription,
                AditionalInformation = aditionalInformation
            };
        }
    }
}
