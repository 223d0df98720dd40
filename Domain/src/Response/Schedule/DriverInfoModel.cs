/*
 * Driver entry with codes, name and status. ToString returns DriverName, so string conversion
 * shows the name.
 */
namespace Domain.Response.Schedule
{
    public class DriverInfoModel
    {
        public string UcrCode { get; set; }
        public string DriverId { get; set; }
        public string DriverName { get; set; }
        public int Status { get; set; }

        public override string ToString() => DriverName;
    }
}
