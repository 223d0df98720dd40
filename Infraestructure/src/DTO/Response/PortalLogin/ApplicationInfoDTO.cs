using System.Collections.Generic;
using Infraestructure.Base.DTO.Response.ApplicationInfo;

namespace Infraestructure.DTO.Response.PortalLogin
{
    /// <summary>
    /// An application of the portal: its name, its terms and conditions and the roles it offers.
    /// </summary>
    public class ApplicationInfoDTO
    {
        public string ApplicationIdentifier { get; set; }
        public string Name { get; set; }
        public string TermsAndConditions { get; set; }
        public List<RoleDTO> RoleList { get; set; }
    }
}
