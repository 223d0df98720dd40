using System.Collections.Generic;
using System.Threading.Tasks;
using Infraestructure.Base.DTO.Response;
using Infraestructure.DTO.Request.AddressAutoManagement;
using Infraestructure.DTO.Response.AddressAutoManagement;
using Infraestructure.DTO.Response.AddressAutoManagement.CreateAddress;

namespace Infraestructure.Repositories.WS.AddressRepository
{
    public interface IWSAddressManagemnetRepository
    {
        Task<ResponseDTO<AddressCreationResponseDTO>> CreateAddress(CreateAddressRequestDTO requestCreateAddressDTO);
        Task<ResponseDTO<List<ZoneResponseDTO>>> GetAddreesZone();
        Task<ResponseDTO<List<DepartmentResponseDTO>>> GetDepartamentAsync();
        Task<GeoCodeGoogleResponseDTO> GetPosition(string parameters);
        Task<ResponseDTO<List<CitiesResponseDTO>>> SearchCities(RequestAddressAutoManagementRequestDTO resquestAddress);
        Task<ResponseDTO<List<LocatiosResponseDTO>>> SearchLocatios(RequestAddressAutoManagementRequestDTO resquestAddress);
        Task<ResponseDTO<List<AddressResponseDTO>>> ValidateAddressFormat(AddressRequestDTO resquestAddress);
    }
}
