namespace Common.Base.Enum.Util
{
    /// <summary>
    /// Operating system of the app; the name is sent to the version lookup.
    /// </summary>
    public enum OSEnum
    {
        Android,
        iOS
    }
}
