/*
 * Platform service that returns the device's IP address as a string.
 */
namespace IxdaNia.Services
{
    public interface  IIPAddressManager
    {
        string GetIPAddress();
    }
}
