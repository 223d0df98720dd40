using System.Collections.Generic;

namespace Common.Cemento.Enum
{
    /// <summary>
    /// How a delivered order is unloaded. Id and Code are the account's unload type, Criteria
    /// orders the types from the least to the most service.
    /// </summary>
    public class UnloadType
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public int Criteria { get; set; }
    }

    public static class UnloadTypeEnum
    {
        public static UnloadType SIN_DESCARGUE = new UnloadType { Id = 1, Code = "01", Name = "Sin descargue", Criteria = 1 };
        private static UnloadType DESCARGUE_PISO = new UnloadType { Id = 2, Code = "02", Name = "Descargue en piso", Criteria = 2 };
        private static UnloadType DESCARGUE_BODEGA = new UnloadType { Id = 3, Code = "03", Name = "Descargue en bodega", Criteria = 3 };

        public static IEnumerable<UnloadType> GetUnoloadTypes()
        {
            return new List<UnloadType> { SIN_DESCARGUE, DESCARGUE_PISO, DESCARGUE_BODEGA };
        }
    }
}
