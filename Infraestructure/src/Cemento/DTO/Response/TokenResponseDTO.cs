/*
 * Returns an access token with its type, expiry, role list, code and serial, every value as a
 * string.
 */
namespace Infraestructure.Cemento.DTO.Response
{
    public class TokenResponseDTO
    {
        public string AccessToken { get; set; }

        public string TokenType { get; set; }

        public string ExpiresIn { get; set; }

        public string RoleList { get; set; }

        public string Code { get; set; }

        public string TokenSerial { get; set; }
    }
}
