namespace Common.Cemento.Enum
{
    /// <summary>
    /// Kinds of contact request; Id is sent as the request's ContactTypeId (1 is "Escríbenos").
    /// </summary>
    public static class ContactTypeEnum
    {
        public static ConsultType PROGRAMAR_LLAMADA = new ConsultType
        {
            Name = "Programar llamada",
            Id = 2
        };
    }
}
