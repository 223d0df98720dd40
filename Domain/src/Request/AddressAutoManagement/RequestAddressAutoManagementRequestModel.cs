/*
 * Carries the department, city and location ids used to request address options.
 */
namespace Domain.Request.AddressAutoManagement
{
    public class RequestAddressAutoManagementRequestModel
    {
        public string IdDepartaments { get; set; }
        public string IdCities { get; set; }
        public string IdLocations { get; set; }
    }
}
