/*
 * SQLite row for one role. Id is a local auto-increment key, so the same RoleId can repeat across
 * rows. It keeps RoleDTO's fields except ApplicationName and Selected.
 */
using System;

using SQLite;

namespace Infraestructure.Base.Entities
{
    [Table("RoleEntity")]
    public class RoleEntity
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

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
