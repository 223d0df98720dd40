namespace Common.Base.Enum
{
    /// <summary>
    /// Application sections gated by a role; the int value is the role's section id.
    /// </summary>
    public enum AppSectionEnum
    {
        ConsultService = RolesEnum.ConsultQuotes
    }
}
