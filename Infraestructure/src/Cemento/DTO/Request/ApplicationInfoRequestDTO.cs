/*
 * Holds the application identifier sent in an application info request.
 */
using Newtonsoft.Json;

namespace Infraestructure.Cemento.DTO.Request
{
    public class ApplicationInfoRequestDTO
    {
        public string ApplicationIdentifier { get; set; }
    }
}
