/*
 * Links a user id to a role id; the table is named "RoleByUserEntity".
 */
using SQLite;

namespace Infraestructure.Cemento.Entities
{
    [Table(nameof(RoleByUserEntity))]
    public class RoleByUserEntity
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public int UserId { get; set; }
        public int RoleId { get; set; }
    }
}
