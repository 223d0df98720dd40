/*
 * Holds one holiday as a full date plus separate day, month and year numbers and an id.
 */
using System;

namespace Domain.Response
{
    public class HolidaysModel
    {
        public int Day { get; set; }
        public DateTime Holiday { get; set; }
        public int IdHoliday { get; set; }
        public int Month { get; set; }
        public int Year { get; set; }
    }
}
