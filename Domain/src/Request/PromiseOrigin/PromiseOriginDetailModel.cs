/*
 * One material line of a promise-origin request. Here the position number is a string and the
 * total quantity is an int.
 */
namespace Domain.Request.PromiseOrigin
{
    public class PromiseOriginDetailModel
    {
        public int TotalQuantity { get; set; }
        public string MaterialCode { get; set; }
        public string PositionNumber { get; set; }
        public string UnitMeasure { get; set; }
        public string Description { get; set; }
        public string Presentation { get; set; }
    }
}
