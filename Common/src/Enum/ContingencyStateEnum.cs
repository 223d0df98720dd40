namespace Common.Enum
{
    /// <summary>
    /// Contingency status in the header of every service reply: OnTime is normal operation, ON
    /// means the services work in contingency mode.
    /// </summary>
    public enum ContingencyStateEnum
    {
        OnTime = 0,
        ON = 1
    }
}
