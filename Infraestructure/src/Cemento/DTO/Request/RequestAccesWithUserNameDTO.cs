/*
 * Requests access for a user name within an application, with a list of base RoleDTO roles and the
 * terms-and-conditions value as a string.
 */
using Infraestructure.Base.DTO.Response.ApplicationInfo;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Infraestructure.Cemento.DTO.Request
{
    public class RequestAccesWithUserNameDTO
    {
        public string UserName { get; set; }

        public string ApplicationIdentifier { get; set; }

        public List<RoleDTO> RolesList { get; set; }

        public string TermsAndConditions { get; set; }
    }
}
