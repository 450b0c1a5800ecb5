using IxdaNia.Models;

namespace IxdaNia.Services;

/// <summary>
/// Provides connectivity and device information services.
/// </summary>
public interface IDeviceService
{
	Task<bool> IsConnected();

	DeviceInformation GetDeviceInfo();
}
