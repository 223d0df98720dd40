namespace Common.Shared.Classes.Helpers
{
    /// <summary>
    /// Kind of an analytics event; its name prefixes the event.
    /// </summary>
    public enum TypeEvent
    {
        Capture,
        Click,
        ClickLog,
        Error,
        Event,
        FilterDateLog,
        FilteredLog,
        Log,
        Normal,
        OperationalError,
        Page,
        Pages,
        SaveLog,
        Select,
        StepLog,
        TextChanged,
        Track,
        TrackEvent,
        View,
        Viewed
    }
}
