namespace Common.Enum.Schedule
{
    /// <summary>
    /// Status of a vehicle or driver of the client's transport; the int value is the service's
    /// status code.
    /// </summary>
    public enum StatusTransportEnum
    {
        Activo = 1
    }
}
