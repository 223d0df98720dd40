using System;
using System.Collections.Generic;

namespace Domain.Base.Models.Request
{
    /// <summary>
    /// A usage tracking event: who, where in the app, on which device and for which account.
    /// </summary>
    public class DataPartyRequestModel
    {
        public DateTime Timestamp { get; set; }
        public string Tz { get; set; }
        public string TzOffset { get; set; }
        public string Country { get; set; }
        public string DataStrategyId { get; set; }
        public string UserId { get; set; }
        public string Email { get; set; }
        public string FullName { get; set; }
        public string AppName { get; set; }
        public string CustomerCode { get; set; }
        public string CustomerName { get; set; }
        public string AdvisorCode { get; set; }
        public string AdvisorName { get; set; }
        public string ProjectCode { get; set; }
        public string ProjectName { get; set; }
        public string DirectionProject { get; set; }
        public string CityProject { get; set; }
        public string PostalCodeProject { get; set; }
        public string AccountBussinesType { get; set; }
        public string ActionName { get; set; }
        public string ActionTag { get; set; }
        public string ReferenceLink { get; set; }
        public string ActionType { get; set; }
        public string Source { get; set; }
        public string Device { get; set; }
        public string OsName { get; set; }
        public string OsVersion { get; set; }
        public Dictionary<string, string> AditionalInformation { get; set; }
    }
}
