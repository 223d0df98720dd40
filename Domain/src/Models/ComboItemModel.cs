/*
 * Describes one combo item: codes, name, gross weight and a component number.
 */
namespace Domain.Models
{
    public class ComboItemModel
    {
        public long Code { get; set; }
        public long PresentationCod { get; set; }
        public string Name { get; set; }
        public double GrossWeight { get; set; }
        public double CompNumber { get; set; }
    }
}
