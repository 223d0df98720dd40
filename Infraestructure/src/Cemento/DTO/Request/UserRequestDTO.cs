/*
 * Carries a user name, password and device id for a credentials request.
 */
using Newtonsoft.Json;

namespace Infraestructure.Cemento.DTO.Request
{
    public class UserRequestDTO
    {
        public string UserName { get; set; }

        public string Password { get; set; }

        public string IpadId { get; set; }
    }
}
