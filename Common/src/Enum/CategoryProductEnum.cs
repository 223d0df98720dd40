namespace Common.Enum
{
    /// <summary>
    /// Product category of an account's catalogue (cement or additives); stored and sent as its
    /// int value, so the values must not change.
    /// </summary>
    public enum CategoryProductEnum
    {
        NotSelected = 0,
        Welronexe = 1,
        Adds = 2
    }
}
