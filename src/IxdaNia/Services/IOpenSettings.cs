/*
 * Platform service that opens the device's settings screen.
 */
namespace IxdaNia.Services
{
    public interface IOpenSettings
    {
        void OpenSettings();
    }
}
