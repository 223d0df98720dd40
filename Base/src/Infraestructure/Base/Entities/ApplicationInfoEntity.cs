/*
 * SQLite table keyed by the ApplicationIdentifier string, so it holds at most one row per
 * identifier.
 */
using SQLite;

namespace Infraestructure.Base.Entities
{
    [Table("ApplicationInfoEntity")]
    public class ApplicationInfoEntity
    {
        [PrimaryKey]
        public string ApplicationIdentifier { get; set; }
        public string Name { get; set; }
        public string TermsAndConditions { get; set; }
        public string URL { get; set; }
    }
}
