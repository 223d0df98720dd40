namespace Common.Cemento.Enum
{
    /// <summary>
    /// Steps of the order flow, stored as their number.
    /// </summary>
    public enum StepEnum
    {
        StepFirst = 1,
        StepSixth = 6
    }
}
