/*
 * Holds one menu entry: an id, a label and an image id.
 */
namespace Domain.Cemento.Models
{
    public class MenuOptionModel
    {
        public MenuOptionModel()
        {
        }
        public int Id { get; set; }
        public string Description { get; set; }
        public int ImageId { get; set; }
    }
}
