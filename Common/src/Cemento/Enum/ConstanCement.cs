namespace Common.Cemento.Enum
{
    /// <summary>
    /// A municipality by its DANE code.
    /// </summary>
    public class DaneCity
    {
        public string Code { get; set; }
        public string Name { get; set; }
    }

    public static class ConstanCement
    {
        public static DaneCity DANE_URRAO = new DaneCity { Code = "05847", Name = "Urrao" };
    }
}
