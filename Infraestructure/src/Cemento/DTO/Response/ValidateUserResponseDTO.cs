/*
 * Pairs validated user data from the base DTOs with a ResponseHeaderDTO header.
 */
using Infraestructure.Base.DTO.Response;

namespace Infraestructure.Cemento.DTO.Response
{
    public class ValidateUserResponseDTO
    {
        public ValidateUserDataDTO Data { get; set; }

        public ResponseHeaderDTO Header { get; set; }
    }
}
