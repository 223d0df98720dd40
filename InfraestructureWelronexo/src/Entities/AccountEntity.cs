using SQLite;

namespace Infraestructure.Welronexo.Entities
{
    /// <summary>
    /// A Welronexo project stored locally; replaced in full on every query to the service.
    /// </summary>
    [Table("AccountWelronexo")]
    public class AccountEntity
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        public string ClientCode { get; set; }

        [Indexed]
        public string ChildCode { get; set; }

        public string WorkName { get; set; }

        public string Nit { get; set; }
    }
}
