using System;

namespace Base.Infraestructure.DTO.Request.Utils
{
    /// <summary>
    /// Lowercase name is the serialized key.
    /// </summary>
    public class IsHolidayRequestDTO
    {
        public DateTime date { get; set; }
    }
}
