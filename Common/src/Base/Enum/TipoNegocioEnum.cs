namespace Common.Base.Enum
{
    /// <summary>
    /// Business type of the user's company, stored and sent as its int value.
    /// </summary>
    public enum TipoNegocioEnum
    {
    }
}
