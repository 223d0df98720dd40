/*
 * Request model with a user name, application identifier, a list of RoleModel and
 * TermsAndConditions held as a string.
 */
using System.Collections.Generic;
using Domain.Base.Models.PortalLogin;

namespace Domain.Base.Models.PortalLogin
{
	public class RequestNitAccesWithUserNameModel
	{
		public string UserName { get; set; }

		public string ApplicationIdentifier { get; set; }

        public List<RoleModel> RolesList { get; set; }

        public string TermsAndConditions { get; set; }
    }
}
