/*
 * Filters for GPS order detail: a date range kept as strings, operator, user, vehicle plate,
 * address and a strSegSepstring value.
 */
namespace Domain.Request.OrderDetail
{
    public class OrderDetailGpsRequestModel
    {
        public string StartDate { get; set; }
        public string FinalDate { get; set; }
        public string Operator { get; set; }
        public string User { get; set; }
        public string VehiclePlate { get; set; }
        public string Address { get; set; }
        public string strSegSepstring {get; set;}
    }
}
