/*
 * Requests access to a Nit for a user name and application with a list of roles.
 * TermsAndConditions is held as a string, not a bool.
 */
using Base.Infraestructure.DTO.Application;
using System.Collections.Generic;

namespace Base.Infraestructure.DTO.User
{
    public class RequestNitAccesWithUserNameDTO
    {
        public string Nit { get; set; }
        public string UserName { get; set; }
        public string ApplicationIdentifier { get; set; }
        public List<RoleApplicationDTO>  RolesList { get; set; }
        public string TermsAndConditions { get; set; }

        /// <summary>
        /// Starts RolesList empty so callers can add roles without a null check.
        /// </summary>
        public RequestNitAccesWithUserNameDTO()
        {
            RolesList = new List<RoleApplicationDTO>();
        }
    }
}
