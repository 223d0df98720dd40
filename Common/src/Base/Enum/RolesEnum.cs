namespace Common.Base.Enum
{
    /// <summary>
    /// Roles a user can hold in an application; the int value is the role's section id.
    /// </summary>
    public enum RolesEnum
    {
        PlaceOrder = 1,
        ConsultaA = 2,
        CementQuotes = 3,
        ConsultQuotes = 4,
        Invoices = 5,
        MyQueries = 6,
        COLABORADOR = 7,
        ActiveDirectory = 8
    }
}
