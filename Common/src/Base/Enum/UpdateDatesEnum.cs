namespace Common.Base.Enum
{
    /// <summary>
    /// What a stored last-update date belongs to; the int value is the key of the UpdateDate table.
    /// </summary>
    public enum UpdateDatesEnum
    {
        PURCHASE = 1,
        // The address list is synced with the accounts, under the same stored date.
        Address = PURCHASE
    }
}
