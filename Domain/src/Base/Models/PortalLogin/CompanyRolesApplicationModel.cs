using System.Collections.Generic;

namespace Domain.Base.Models.PortalLogin
{
    /// <summary>
    /// The roles of an application grouped by company (NIT).
    /// </summary>
    public class CompanyRolesApplicationModel
    {
        public string ApplicationName { get; set; }

        public string ApplicationId { get; set; }

        public List<CompanyRolesModel> ListCompanyRolesContract { get; set; }
    }

    public class CompanyRolesModel
    {
        public string ApplicationId { get; set; }

        public string Nit { get; set; }

        public string CompanyName { get; set; }

        public List<RoleModel> Roles { get; set; }

        public bool CompanyEnable { get; set; }
    }
}
