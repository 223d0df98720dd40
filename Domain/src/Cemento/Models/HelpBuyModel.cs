/*
 * Holds a help section with its title, icon and parent, plus an Items list of detail entries.
 */
using System;
using System.Collections.Generic;
namespace Domain.Cemento.Models
{
    public class HelpBuyModel
    {
        public HelpBuyModel()
        {
        }
        public int Id { get; set; }
        public string Title { get; set; }
        public int Icon { get; set; }
        public int Parent { get; set; }
        public Boolean Expandable { get; set; }
        public List<DetailHelpBuyModel> Items { get; set; }
    }
}
