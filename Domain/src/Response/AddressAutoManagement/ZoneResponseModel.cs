/*
 * A zone with its code, description and name.
 */
namespace Domain.Response.AddressAutoManagement
{
    public class ZoneResponseModel
    {
        public string CodeZona { get; set; }
        public string DescriptionZone { get; set; }
        public string NameZone { get; set; }
    }
}
