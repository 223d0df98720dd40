namespace Base.Infraestructure.DTO.Application
{
    /// <summary>
    /// A role of an application, as sent in the role lists of the user requests.
    /// </summary>
    public class RoleApplicationDTO
    {
        public int RoleId { get; set; }
        public string Name { get; set; }
        public string ApplicationId { get; set; }
        public int? SectionId { get; set; }
        public bool Enable { get; set; }
        public string Nit { get; set; }
    }
}
