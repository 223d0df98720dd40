/*
 * Role entry for one application, optionally tied to a company through Nit and CompanyName.
 * SectionId and Order are nullable, so they stay null when absent. Selected exists here but not on
 * RoleEntity.
 */
using System;

namespace Infraestructure.Base.DTO.Response.ApplicationInfo
{
    public class RoleDTO
    {
        public int RoleId { get; set; }
        public string Name { get; set; }
        public bool General { get; set; }
        public bool Enable { get; set; }
        public string ApplicationId { get; set; }
        public string ApplicationName { get; set; }

        public int? SectionId { get; set; }
        public int? Order { get; set; }
        public string Nit { get; set; }

        public string CompanyName { get; set; }

        public bool Selected { get; set; }
    }
}
