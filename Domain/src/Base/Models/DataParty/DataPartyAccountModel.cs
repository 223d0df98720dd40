using System.Collections.Generic;

namespace Domain.Base.Models.DataParty
{
    /// <summary>
    /// Account and project fields attached to a usage tracking event.
    /// </summary>
    public class DataPartyAccountModel
    {
        public string CustomerCode { get; set; }
        public string AdvisorCode { get; set; }
        public string AdvisorName { get; set; }
        public string ProjectCode { get; set; }
        public string ProjectName { get; set; }
        public string DirectionProject { get; set; }
        public string CityProject { get; set; }
        public string PostalCode { get; set; }
        public string AccountBussinesType { get; set; }
        public Dictionary<string, string> AditionalInformation { get; set; }
    }
}
