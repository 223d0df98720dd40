/*
 * Holds one help entry with an image id and description.
 */
namespace Domain.Cemento.Models
{
    public class DetailHelpBuyModel
    {
        public DetailHelpBuyModel()
        {
        }
        public int Id { get; set; }
        public int Image { get; set; }
        public string Description { get; set; }
    }
}
