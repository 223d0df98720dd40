/*
 * Pairs a dispatch message with a color value, both held as strings.
 */
namespace Domain.Models.Orders
{
    public class DispatchModel
    {
        public string Message { get; set; }
        public string Color { get; set; }
    }
}
