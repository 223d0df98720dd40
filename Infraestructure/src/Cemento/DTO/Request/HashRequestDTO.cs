/*
 * Carries a user id, hash, timestamp, device id and session value for a hash request.
 */
using System;

namespace Infraestructure.Cemento.DTO.Request
{
    public class HashRequestDTO
    {
        public string UserId { get; set; }

        public string Hash { get; set; }

        public DateTime DateStamp { get; set; }

        public string IpadId { get; set; }

        public string Session { get; set; }
    }
}
