using System.Collections.Generic;

namespace Common.Cemento.Enum
{
    /// <summary>
    /// When the client wants to be called back, as text and as minutes from now.
    /// </summary>
    public class TimeToContact
    {
        public string Description { get; set; }
        public int Minutes { get; set; }
    }

    public static class TimeToContactEnum
    {
        /// <summary>
        /// A new list on every call, so callers may change it.
        /// </summary>
        public static List<TimeToContact> GetCompletList()
        {
            return new List<TimeToContact>
            {
                new TimeToContact { Description = "En 15 minutos", Minutes = 15 },
                new TimeToContact { Description = "En 30 minutos", Minutes = 30 },
                new TimeToContact { Description = "En 1 hora", Minutes = 60 },
                new TimeToContact { Description = "En 2 horas", Minutes = 120 },
                new TimeToContact { Description = "Mañana", Minutes = 1440 }
            };
        }
    }
}
