/*
 * Persists the user's profile in the SQLite table UserProfile, mirroring UserProfileDTO field for
 * field plus an auto-increment Id. UserProfileRepository.UpsertUserProfile overwrites the first
 * row when one exists instead of adding another.
 */
using Common.Base.Enum;
using SQLite;

namespace Base.Infraestructure.Entities
{
    [Table("UserProfile")]
    public class UserProfileEntity
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public ValidateEmailEstateEnum ValidateState { get; set; }
        public bool HasWelronexo { get; set; }
        public bool HasCemento { get; set; }
        public bool HasFacturacion { get; set; }
        public bool HasOldAppSac { get; set; }
        public bool HasLogLoginCementoApp { get; set; }
        public bool HasLogLoginWelronexoApp { get; set; }
        public TipoNegocioEnum BusinessType { get; set; }
        public string NameOfUser { get; set; }
        public string CompanyName { get; set; }
    }
}
