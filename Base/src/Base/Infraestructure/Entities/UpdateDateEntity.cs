/*
 * Records the last Date for each update kind. UpdateDate holds an UpdateDatesEnum value cast to
 * int.
 */
using Common.Base.Enum;
using SQLite;
using System;

namespace Base.Infraestructure.Entities
{
    [Table("UpdateDate")]
    public class UpdateDateEntity
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        public int UpdateDate { get; set; }
        public DateTime Date { get; set; }
    }
}
