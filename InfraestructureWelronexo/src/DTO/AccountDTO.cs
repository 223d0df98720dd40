namespace Infraestructure.Welronexo.DTO
{
    /// <summary>
    /// A client's Welronexo project (work site): ClientCode is the client and ChildCode the site.
    /// </summary>
    public class AccountDTO
    {
        public string ClientCode { get; set; }
        public string ChildCode { get; set; }
        public string WorkName { get; set; }
        public string Nit { get; set; }
    }
}
