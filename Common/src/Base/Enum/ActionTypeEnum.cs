namespace Common.Base.Enum
{
    /// <summary>
    /// Kind of user action sent with a tracking event, by name.
    /// </summary>
    public enum ActionTypeEnum
    {
        View
    }
}
