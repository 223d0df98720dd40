/*
 * A location with its zip code and name.
 */
namespace Domain.Response.AddressAutoManagement
{
    public class LocatiosResponseModel
    {
        public string ZipCodeLocation { get; set; }
        public string NameLocation { get; set; }
    }
}
