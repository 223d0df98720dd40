/*
 * Holds a token serial string; it has no primary key attribute.
 */
using SQLite;

namespace Infraestructure.Cemento.Entities
{
    public class TokenEntity
    {
        public TokenEntity()
        {

        }
        public string TokenSerial { get; set; }
    }
}
