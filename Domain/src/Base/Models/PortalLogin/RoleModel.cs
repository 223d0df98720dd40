namespace Domain.Base.Models.PortalLogin
{
    /// <summary>
    /// A role (permission over an app section) of the user for one NIT.
    /// </summary>
    public class RoleModel
    {
        public int RoleId { get; set; }

        public string Name { get; set; }

        public bool General { get; set; }

        public bool Enable { get; set; }

        public string ApplicationId { get; set; }

        public int? SectionId { get; set; }

        public int? Order { get; set; }

        public string Nit { get; set; }

        public string CompanyName { get; set; }
    }
}
