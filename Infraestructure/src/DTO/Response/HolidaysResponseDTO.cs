/*
 * One holiday with its id and name, with its date split into integer year, month and day.
 */
namespace Infraestructure.DTO.Response
{
    public class HolidaysResponseDTO
    {

        public string IdHoliday { get; set; }
        public string Holiday { get; set; }
        public int Year { get; set; }
        public int Month { get; set; }
        public int Day { get; set; }
    }
}
