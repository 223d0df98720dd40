namespace Domain.Welronexo.Models
{
    /// <summary>
    /// A Welronexo project (work site): ClientCode is the client and ChildCode the site.
    /// </summary>
    public class AccountModel
    {
        public string ClientCode { get; set; }
        public string ChildCode { get; set; }
        public string WorkName { get; set; }
        public string Nit { get; set; }

        /// <summary>
        /// Name shown in the project pickers, which also search on this text.
        /// </summary>
        public override string ToString()
        {
            return WorkName;
        }
    }
}
