/*
 * Asks for a user name to be verified against a list of application request entries.
 */
using Base.Infraestructure.DTO.Application;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Base.Infraestructure.DTO.User
{
    public class VerifyUserRequestDTO
    {
        public string UserName { get; set; }
        public List<ApplicationRequestDTO> Applications { get; set; }
    }
    
}
