/*
 * Carries the fields needed to create a customer address: account, nit, department, region, city,
 * location, district, formatted address and complement, map address, user and coordinates.
 */
namespace Domain.Request.AddressAutoManagement
{
    public class CreateAddressRequestModel
    {
        public string CodeAccount { get; set; }
        public string NameCities { get; set; }
        public string NameLocation { get; set; }
        public string District { get; set; }
        public string FormatedAddress { get; set; }
        public string Complement { get; set; }
        public string FormateComplement { get; set; }
        public string Nit { get; set; }
        public string Question { get; set; }
        public string NameDepatement { get; set; }
        public string Region { get; set; }
        public string IdRegion { get; set; }
        public string IdNameLocation { get; set; }
        public string AddressMap { get; set; }
        public string UserName { get; set; }
        /// <summary>
        /// Both coordinates are plain doubles, so when unset they stay 0 rather than null.
        /// </summary>
        public double Latitud { get; set; }
        public double Longitud { get; set; }
    }
}
