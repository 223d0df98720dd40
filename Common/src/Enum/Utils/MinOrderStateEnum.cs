namespace Common.Enum.Utils
{
    /// <summary>
    /// State of the minimum-order check. The popup confirms with Validate (a reload) or Confirmed
    /// (save the edited order), which are the LOAD and INVALID states of the service.
    /// </summary>
    public enum MinOrderStateEnum
    {
        WAIT = 0,
        LOAD = 1,
        INVALID = 2,
        Validate = LOAD,
        Confirmed = INVALID
    }
}
