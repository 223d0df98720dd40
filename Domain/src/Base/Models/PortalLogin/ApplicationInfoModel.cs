using System.Collections.Generic;

namespace Domain.Base.Models.PortalLogin
{
    /// <summary>
    /// An application of the portal with the roles it offers.
    /// </summary>
    public class ApplicationInfoModel
    {
        public string ApplicationIdentifier { get; set; }

        public string Name { get; set; }

        public List<RoleModel> RoleList { get; set; }
    }
}
