/*
 * Pairs a state id with a name.
 */
namespace Domain.Cemento.Models
{
    public class DepartamentModel
    {
        public DepartamentModel()
        {
        }

        public int StateId { get; set; }
        public string Name { get; set; }
    }
}
