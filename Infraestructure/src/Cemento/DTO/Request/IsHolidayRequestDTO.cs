/*
 * Wraps a single date; the lowercase property name is its JSON key.
 */
using Newtonsoft.Json;
using System;

namespace Infraestructure.Cemento.DTO.Request
{
    public class IsHolidayRequestDTO
    {
        public DateTime date { get; set; }
    }
}
