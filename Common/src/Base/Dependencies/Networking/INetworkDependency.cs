namespace Common.Base.Dependencies.Networking
{
    public interface INetworkDependency
    {
        /// <summary>
        /// True when the device has Internet access; the API clients check it before each call.
        /// </summary>
        bool IsConnected();
    }
}
