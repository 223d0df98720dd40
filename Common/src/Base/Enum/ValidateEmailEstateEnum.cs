namespace Common.Base.Enum
{
    /// <summary>
    /// Validation state of the user's e-mail, stored and sent as its int value.
    /// </summary>
    public enum ValidateEmailEstateEnum
    {
    }
}
