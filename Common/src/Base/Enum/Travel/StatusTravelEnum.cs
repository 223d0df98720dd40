namespace Common.Base.Enum.Travel
{
    /// <summary>
    /// State of a dispatch trip; the int value is the trip status code of the service.
    /// </summary>
    public enum StatusTravelEnum
    {
        PENDING = 0,
        ON_SITE = 1,
        ASSIGNED = 2,
        FINALIZED = 3,
        CANCELED = 4,
        TRAVEL = 5,
        NOVELTY = 6,
        CARGO = 7
    }
}
