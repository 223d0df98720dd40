/*
 * One city entry with its zip code, short name and full name.
 */
namespace Domain.Response.AddressAutoManagement
{
    public class CitiesResponseModel
    {
        public string ZipCode { get; set; }
        public string ShortNameCities { get; set; }
        public string NameCities { get; set; }
    }
}
