/*
 * SQLite row mapping for the ComboItem table, keyed by an auto-incremented local Id.
 */
using System;
using SQLite;

namespace Infraestructure.Entities
{
    [Table("ComboItem")]
    public class ComboItemEntity
    {
        [PrimaryKeyAttribute, AutoIncrementAttribute]
        public int Id { get; set; }

        public Int64 Code { get; set; }

        /// <summary>
        /// ComboItemRepository.GetComboByPresenId filters on this column.
        /// </summary>
        public Int64 PresentationCod { get; set; }

        public string Name { get; set; }

        public Double GrossWeight { get; set; }

        public Double CompNumber { get; set; }

    }
}
