using System.Collections.Generic;

namespace Domain.Base.Models.PortalLogin
{
    /// <summary>
    /// A request of roles of an application for a user.
    /// </summary>
    public class RequestNitAccesWithUserNameModel
    {
        public string UserName { get; set; }

        public string ApplicationIdentifier { get; set; }

        public List<RoleModel> RolesList { get; set; }
    }
}
