namespace Common.Base.Enum
{
    /// <summary>
    /// What a stored last-update date belongs to; the int value is the key of the UpdateDate table.
    /// </summary>
    public enum UpdateDatesEnum
    {
        PURCHASE = 1,
        Address = 2
    }
}
