/*
 * One holiday, held both as a full DateTime and as separate Day, Month and Year integers, plus its
 * id.
 */
using System;

namespace Infraestructure.DTO.Response.GetOrder
{
    public class HolidaysDTO
    {
        #region Propiedades Publicas
        public int Day { get; set; }

        public DateTime Holiday { get; set; }

        public int IdHoliday { get; set; }

        public int Month { get; set; }

        public int Year { get; set; }

        #endregion Propiedades Publicas
    }
}
