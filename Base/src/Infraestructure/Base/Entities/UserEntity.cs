/*
 * SQLite table named "User" with an auto-increment local Id. Its columns match
 * ValidateUserDataDTO's scalar fields plus CompanyName, without RolesList and the three existence
 * flags.
 */
using SQLite;

namespace Infraestructure.Base.Entities
{
    [Table("User")]
    public class UserEntity
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        public string UserId { get; set; }

        public string Email { get; set; }

        public string Name { get; set; }

        public string LastName { get; set; }

        public string Phone { get; set; }

        public string Nit { get; set; }

        public string DocumentNumber { get; set; }

        public int CityId { get; set; }

        public string Zone { get; set; }

        public string CityName { get; set; }

        public string ApplicationIdentifier { get; set; }

        public string UrlForApproval { get; set; }

        public string CompanyName { get; set; }
    }
}
