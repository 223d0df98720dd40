/*
 * Defines consult-type options as shared static instances pairing a display name with ids one to
 * three; the fields and properties are writable, so a change reaches every caller.
 */
using System;

namespace Common.Cemento.Enum
{
    public class ConsultType
    {
        public string Name { get; set; }
        public int Id { get; set; }
    }

    public static class ConsultTypeEnum
    {
        public static ConsultType MONTH = new ConsultType()
        {
            Name = "Ultimo Mes",
            Id = 1
        };

        public static ConsultType NUMBER = new ConsultType()
        {
            Name = "Numero del pedido",
            Id = 2
        };

        public static ConsultType DATE = new ConsultType()
        {
            Name = "Rango de fecha",
            Id = 3
        };
    }
}
