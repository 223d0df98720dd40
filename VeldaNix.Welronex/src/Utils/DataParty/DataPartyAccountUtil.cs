using System.Collections.Generic;
using Domain.Base.Models.DataParty;
using Domain.Welronexo.Models;

namespace VeldaNix.Welronex.Utils.DataParty
{
    /// <summary>
    /// Client and project fields of a welronexe project for a usage tracking event.
    /// </summary>
    public static class DataPartyAccountUtil
    {
        /// <summary>
        /// Null when no project is given, so the event goes without account data.
        /// </summary>
        public static DataPartyAccountModel GetDataPartyAccountModel(AccountModel account, Dictionary<string, string> aditionalInformation = null)
        {
            if (account == null)
                return null;

            return new DataPartyAccountModel
            {
                CustomerCode = account.ClientCode,
                ProjectCode = account.ChildCode,
                ProjectName = account.WorkName,
                AditionalInformation = aditionalInformation
            };
        }
    }
}
