/*
 * Carries a session token, user identification, NIT, numeric user id, timestamp and hash for a
 * session request.
 */
using Newtonsoft.Json;
using System;

namespace Infraestructure.Cemento.DTO.Request
{
    public class SessionRequestDTO
    {
        public string Token { get; set; }

        public string UserIdentification { get; set; }

        public string Nit { get; set; }

        public int UserId { get; set; }

        public DateTime DateStamp { get; set; }

        public string Hash { get; set; }
    }
}
