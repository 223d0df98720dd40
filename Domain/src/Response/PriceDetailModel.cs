/*
 * Breaks a line's price into net, IVA, download, freight and total values; ComboProduct is typed
 * object, so any value fits.
 */
namespace Domain.Response
{
    public class PriceDetailModel
    {
        public string Material { get; set; }
        public string Position { get; set; }
        public double Net { get; set; }
        public double Iva { get; set; }
        public double Download { get; set; }
        public double TotalValue { get; set; }
        public double Freight { get; set; }
        public object ComboProduct { get; set; }
    }
}
