/*
 * Contract that returns an IP address as a string.
 */
namespace LibraryShared.Classes.Dependencies
{
    public interface IIPAddressManager
    {
        string GetIPAddress();
    }
}
