namespace Common.Cemento.Enum
{
    /// <summary>
    /// Negotiation type of a presentation; Name is the value of the presentation's tiponegociacion.
    /// </summary>
    public class NegotiationType
    {
        public string Name { get; set; }
    }

    public static class NegotiationTypeEnum
    {
        /// <summary>
        /// Standard sale, outside any negotiated quota.
        /// </summary>
        public static NegotiationType ESTANDAR = new NegotiationType { Name = "ESTANDAR" };
    }
}
