/*
 * Stores a terms text per application id in the SQLite table Terms, keyed by an auto-increment Id.
 */
using SQLite;
using System;

namespace Base.Infraestructure.Entities
{
    [Table("Terms")]
    public class TermsEntity
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public string Description { get; set; }

        public string ApplicationId { get; set; }
    }
}
