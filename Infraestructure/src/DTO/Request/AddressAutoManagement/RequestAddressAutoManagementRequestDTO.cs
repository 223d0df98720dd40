/*
 * Carries three identifier strings, held as text rather than numbers, for an address lookup
 * request.
 */
namespace Infraestructure.DTO.Request.AddressAutoManagement
{
    public class RequestAddressAutoManagementRequestDTO
    {
        #region Propiedades Publicas
        public string IdDepartaments {get;set;}
        public string IdCities {get;set;}
        public string IdLocations {get;set;}
        #endregion Propiedades Publicas
    }
}
