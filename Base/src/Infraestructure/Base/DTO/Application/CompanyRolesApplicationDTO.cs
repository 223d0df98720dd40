/*
 * Groups the CompanyRolesDTO entries for one application under that application's name and
 * identifier.
 */
using System.Collections.Generic;

namespace Infraestructure.Base.DTO.Application
{
    public class CompanyRolesApplicationDTO
    {
        public string ApplicationName { get; set; }
        public string ApplicationId { get; set; }
        public List<CompanyRolesDTO> ListCompanyRolesContract { get; set; }
    }
}
