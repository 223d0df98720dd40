/*
 * Requests permissions for a user name, pairing a list of role-application entries with terms and
 * additional-permission flags.
 */
using Base.Infraestructure.DTO.Application;
using System.Collections.Generic;

namespace Base.Infraestructure.DTO.User
{
    public class PermissionRequestDTO
    {
        public string UserName { get; set; }
        public List<RoleApplicationDTO> RolesList { get; set; }
        public bool TermsAndConditions { get; set; }
        public bool AdditionalPermission { get; set; }
    }
}
