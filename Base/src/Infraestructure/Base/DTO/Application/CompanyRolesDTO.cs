/*
 * Groups the roles that one company, identified by Nit and name, holds in an application, along
 * with whether that company is enabled.
 */
using Infraestructure.Base.DTO.Response.ApplicationInfo;
using System;
using System.Collections.Generic;

namespace Infraestructure.Base.DTO.Application
{
    public class CompanyRolesDTO
    {
        public string ApplicationId { get; set; }
        public string Nit { get; set; }
        public string CompanyName { get; set; }
        public List<RoleDTO> Roles { get; set; }
        public bool CompanyEnable { get; set; }
    }
}
